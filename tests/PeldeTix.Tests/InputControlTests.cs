/*
 * Checks how InputControl sizes its maximum length and its format pattern from counts of whole and
 * decimal digits.
 */
using System.Text.RegularExpressions;
using Lorsaza.CommonFunctions;
using Xunit;

namespace PeldeTix.Tests
{
    public class InputControlTests
    {
        [Fact]
        public void SetMaxLengthSizesTheBoxFromTheDigitCounts()
        {
            var box = new InputControl();
            // 1 + 7 whole + 2 decimal digits + 7 / 3 commas; no room for a minus sign yet.
            Assert.Equal(12, box.MaximumLength);
            var pattern = new Regex(Ui.Get<string>(box, "strFormatValidation"));
            Assert.Matches(pattern, "$1234567.89");
            // Eight whole digits are more than the default seven, so the pattern rejects them.
            Assert.DoesNotMatch(pattern, "$12345678");
            box.AcceptNegativeNumber = true;
            box.SetMaxLength(6, 2, true);
            Assert.Equal(12, box.MaxLength); // 1 + 6 + 2 + minus + 2 commas
            box.SetMaxLength(5, 0, false);
            Assert.Equal(7, box.MaxLength);
            box.SetMaxLength(0, 2, true);
            // Zero whole digits leaves the length at 7 from the previous call.
            Assert.Equal(7, box.MaxLength);
        }
    }
}
