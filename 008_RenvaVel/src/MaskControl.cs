using System;
using System.Windows.Controls;
using IPSx.Api;

namespace RenvaVel
{
    /// <summary>A box to type an input mask in ("AA99": letters, digits...); HasError while it is no valid mask.</summary>
    public class MaskControl : TextBox
    {
        public string Mask
        {
            get => Text;
            set => Text = value;
        }

        public bool HasError
        {
            get
            {
                try
                {
                    new System.Text.RegularExpressions.Regex(IPSxGlobal.ToRegex(Mask));
                    return false;
                }
                catch (ArgumentException)
                {
                    return true;
                }
            }
        }
    }
}
