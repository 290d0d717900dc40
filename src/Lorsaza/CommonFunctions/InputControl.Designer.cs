namespace Lorsaza.CommonFunctions
{
    partial class InputControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Control ker;
        private System.Windows.Forms.ComboBox combox;
    }
}
