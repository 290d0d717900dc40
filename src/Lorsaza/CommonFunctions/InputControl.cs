/*
 * Holds the settings for a TextBox used for numeric entry: a validation pattern, a maximum length,
 * minimum and maximum values, negative numbers, auto-tab and a target textbox name. SetMaxLength
 * takes the whole and decimal digit counts and derives two things from them: the regular
 * expression kept in strFormatValidation and the TextBox MaxLength. The constructor calls it with
 * 7 whole digits, 2 decimal digits and commas, and sets a matching maximum value. Most public
 * properties only wrap private fields, but MaximumLength wraps the inherited MaxLength.
 */
using System;
using System.Windows.Forms;
using Lorsaza.GeneralVariables;

namespace Lorsaza.CommonFunctions
{
    #region "InputControl"
    /// <summary>
    /// InputControl extends TextBox to adds functions such as data type,input range,fraction type,auto
    /// move cursor to next textbox,auto tab...
    /// </summary>
    /// 
  
    public partial class InputControl : TextBox
    {
        #region "private variable define"
        /// <summary>
        /// Written only by SetMaxLength. The pattern's first character comes from the class
        /// [N|$|Y], so it must be N, $, Y or a literal |.
        /// </summary>
        private string strFormatValidation;
        private string strCurr;
        private string strCurrInput;
        /// <summary>
        /// Updated only when SetMaxLength takes the path with whole digits greater than zero.
        /// </summary>
        private int intWholeNumberDigits;
        private decimal decMinimumValue;
        private decimal decMaximumValue;
        private string strTargetTextboxControl;
        private bool blnAcceptNegativeNumber;
        private bool blnAutoTab;
        private bool blnBlank;                //To check textbox blank         
        #endregion

        #region "public variable/property define"
        public string Currency {
            get { return this.strCurr; }
            set { this.strCurr = value; }
        }

        public string TargetTextboxControl {
            get { return this.strTargetTextboxControl; }
            set { this.strTargetTextboxControl = value; }
        }

        public int MaximumLength {
            get { return this.MaxLength; }
            set { this.MaxLength = value; }
        }

        public decimal MaximumValue {
            get { return this.decMaximumValue; }
            set { this.decMaximumValue = value; }
        }

        public decimal MinimumValue {
            get { return this.decMinimumValue; }
            set { this.decMinimumValue = value; }
        }

        public bool AcceptNegativeNumber {
            get { return this.blnAcceptNegativeNumber; }
            set { this.blnAcceptNegativeNumber = value; }
        }

        public bool AutoTab {
            get { return this.blnAutoTab; }
            set { this.blnAutoTab = value; }
        }

        /// <summary>
        /// AcceptNegativeNumber is read while this runs, so set it before calling. For example, (7,
        /// 2, true) gives 1 + 7 + 2 = 10, plus 7 / 3 = 2 for commas, so 12. The result is 13 if
        /// negatives are accepted. The comma count uses integer division, so 5 whole digits add 1
        /// and 2 whole digits add 0.
        /// </summary>
        public void SetMaxLength(int intWholeNumberDigits, int intDecimalDigits, bool blnComma)
        {

            int intResult;
            string strDigits;
            string strComma;

            //IF FALSE,ERROR IN THIS FUNCTION.
            if (TypeChecking(FractionType.Doubles) == false) {
                strFormatValidation = "^[N|$|Y][0-9]{0,*}([.][0-9]{0,*})?$";
                return;
            }


            // If whole digits are zero or fewer, a fixed pattern is set and the method returns
            // early. MaxLength and intWholeNumberDigits then keep their earlier values.
            if (intWholeNumberDigits > 0) {
                // With no decimal digits the fractional group is left out, so a dot cannot match.
                if (intDecimalDigits > 0) {
                    strDigits = "([.][0-9]{0,";
                    strDigits = strDigits + intDecimalDigits + "})?";
                } else {
                    strDigits = "";
                }

                // Commas join the digits inside one class, so they share the {0,n} count. With n =
                // 7 the group holds at most seven characters in all.
                if (blnComma == true) {
                    strComma = "[|,";
                } else {
                    strComma = "[";
                }

                // With (7, 2, true) the pattern is ^[N|$|Y][|,0-9]{0,7}([.][0-9]{0,2})?$
                strDigits = strComma + "0-9]{0," + intWholeNumberDigits + "}" + strDigits;
                strFormatValidation = "^[N|$|Y]" + strDigits + "$";

                //Setting for maximum length for text box
                this.MaximumLength = 1 + intWholeNumberDigits + intDecimalDigits;
                //Convert minus digit(-) as 1 digit.
                if (blnAcceptNegativeNumber == true)
                    this.MaximumLength = this.MaximumLength + 1;

                //Convert comma(,)as 1 digit.
                if (blnComma == true)
                    this.MaximumLength = this.MaximumLength + intWholeNumberDigits / 3;

            } else {
                strFormatValidation = "^[N|$|Y][0-9]{0,*}([.][0-9]{0,*})?$";
                return;
            }
            this.intWholeNumberDigits = intWholeNumberDigits;

        }

        #endregion


        #region "CONSTRUCTOR/DESTRUCTOR"
        public InputControl()
        {
            ker = new System.Windows.Forms.Control();
            combox = new System.Windows.Forms.ComboBox();

            // Otherwise strCurrInput stays null.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Equals(SystemInformation.Culture)==true) {
                strCurrInput = "CURRENT";//Automatically use the default current of the system
            }

            // At this point blnAcceptNegativeNumber is still false, so MaxLength becomes 12 (10
            // plus 2 for commas).
            SetMaxLength(7, 2, true);//Setting Normal maximum length for textbox.

            // 9999999.99 is the largest value with 7 whole digits and 2 decimals, the same counts
            // passed to SetMaxLength. decMinimumValue is left at 0.
            decMaximumValue = 9999999.99M;//Setting Normal maximum value.

            //Textbox single-line
            this.Multiline = false;

            blnBlank = true;

            blnAutoTab = false;
                       
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "TYPE CHECK"

        /// <summary>
        /// To Check Type of Numeric & Alphabet
        /// </summary>
        /// <param name="intInputType"></param>
        /// <returns></returns>
        private bool TypeChecking(FractionType intInputType)
        {
            // Only FractionType.Five gives false; every other value passes.
            if (intInputType == FractionType.Five) {
                return false;
            }
            return true;
        }
        #endregion


    }

    #endregion

}
