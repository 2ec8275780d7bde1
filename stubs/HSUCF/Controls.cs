// Stand-in for the control suite's validation types (HSUCF.Controls).
using System;

namespace HSUCF.Controls
{
    public class HSValidatingEventArgs : EventArgs
    {
        public bool Result { get; set; } = true;
        public string ErrorMessage { get; set; }
    }

    public enum NumericRangeType { Allow_0_positive }

    public class ComboBoxValueChangedEventArgs : EventArgs
    {
        public ComboBoxValueChangedEventArgs() { }
        public ComboBoxValueChangedEventArgs(string oldValue, string newValue) { OldValue = oldValue; NewValue = newValue; }
        public string OldValue { get; }
        public string NewValue { get; }
    }

    public interface IHSValidating
    {
        void RaiseHSValidating(HSValidatingEventArgs e);
    }
}
