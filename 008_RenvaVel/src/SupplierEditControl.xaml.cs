/*
 * Edits one supplier row that arrives as a semicolon-separated header line and an optional value
 * line. The constructor picks tooltips by the VelvaNia setting, stores the provider context and
 * fills the boxes by matching header names. Text-changed handlers strip disallowed characters
 * while keeping the caret in place. EndEdit writes the boxes back into the row, saves it through
 * the provider and passes the key and name to the callback.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public partial class SupplierEditControl
    {
        /// <summary>
        /// Column names and values of the row; each box reads and writes the value at the index its
        /// header name has in _headers.
        /// </summary>
        private string[] _headers;
        private string[] _items;
        private string _providerParameters;
        private IDataSourceProvider _provider;
        private string _id;
        private int _uniqueID;
        private OnOk _onOk;
        /// <summary>
        /// Shared by all instances and set by the GotFocus handler, so only the most recently
        /// focused supplier control reports IsFocused.
        /// </summary>
        private static SupplierEditControl _focusedSupplierControl;
        public delegate void OnOk(string key, string label);

        public bool IsFocused => Equals(_focusedSupplierControl);
        public string[] Items =>  _items;

        public SupplierEditControl()
        {
            InitializeComponent();
        }

        public SupplierEditControl(IDataSourceProvider provider, string parameters, string id, IList<string> data, int uniqueId, OnOk onOk)
        {
            InitializeComponent();
            if (SystemVariables.VelvaNia())
            {
                // A culture name such as "en-US" yields "US" here, which hides the VAT
                // registration fields.
                if (Culture.GetUserDefaultCulture().Name.Substring(3, 2) == "US")
                {
                    lblVATREGNO.Visibility = Visibility.Collapsed;
                    txtVATREGNO.Visibility = Visibility.Collapsed;
                }
                lblXPRO3.ToolTip = Babl.GetString("SupplierSearchCriteria");
                lblXPRO4.ToolTip = Babl.GetString("SupplierSearchCriteria");
            }
            else
            {
                lblXPRO3.ToolTip = Babl.GetString("CreditorSearchCriteria");
                lblXPRO4.ToolTip = Babl.GetString("CreditorSearchCriteria");
            }
            _provider = provider;
            _providerParameters = parameters;
            _id = id;
            _uniqueID = uniqueId;
            _onOk = onOk;
            PopulateTextBoxes(data);
        }

        public override bool CanAccept()
        {
            // Needs a creditor name and a country code that is not exactly one letter; the country
            // handler caps it at two letters.
            return !(string.IsNullOrEmpty(txtCREDITOR.Text) || txtCOUNTRYCODE.Text.Length == 1);
        }

        public override void EndEdit()
        {
            _items[Array.IndexOf(_headers, "NAME1")] = txtCREDITOR.Text;
            _items[Array.IndexOf(_headers, "COUNTRYCODE")] = txtCOUNTRYCODE.Text;
            _items[Array.IndexOf(_headers, "COMPANYCODE")] = txtCOMPANYCODE.Text;
            _items[Array.IndexOf(_headers, "IBAN")] = txtIBAN.Text;
            _items[Array.IndexOf(_headers, "VATREGNO")] = txtVATREGNO.Text;
            _items[Array.IndexOf(_headers, "XPRO3")] = txtXPRO3.Text;
            _items[Array.IndexOf(_headers, "XPRO4")] = txtXPRO4.Text;

            int? result = _provider?.SetRow(_providerParameters, _id, _items, _uniqueID);
            // A null provider makes result null and the comparison false, so no callback runs; a
            // result of 17 is passed as key "17", while zero keeps the existing _id.
            if (result >= 0) _onOk(result > 0 ? result.ToString() : _id, txtCREDITOR.Text);
        }

        public void SetValue(string value)
        {
            // Inserts at the caret of whichever box in this control has focus; nothing happens if
            // another supplier control was focused last or value is empty.
            if (IsFocused && !string.IsNullOrEmpty(value))
            {
                TextBox textBox = null;

                if (txtCREDITOR.IsFocused)
                    textBox = txtCREDITOR;
                else if (txtCOUNTRYCODE.IsFocused)
                    textBox = txtCOUNTRYCODE;
                else if (txtCOMPANYCODE.IsFocused)
                    textBox = txtCOMPANYCODE;
                else if (txtIBAN.IsFocused)
                    textBox = txtIBAN;
                else if (txtVATREGNO.IsFocused)
                    textBox = txtVATREGNO;
                else if (txtXPRO3.IsFocused)
                    textBox = txtXPRO3;
                else if (txtXPRO4.IsFocused)
                    textBox = txtXPRO4;

                if(textBox != null) textBox.Text = textBox.Text.Insert(textBox.CaretIndex, value);
            }
        }

        private void PopulateTextBoxes(IList<string> data)
        {
            try
            {
                // A missing header makes IndexOf return -1 and the indexing throw; the empty catch
                // then leaves the remaining boxes unfilled.
                _headers = data[0].Split(';');
                // With only a header line, the values start as nulls, one per header, so a new row
                // shows empty boxes.
                _items = data.Count == 2 ? data[1].Split(';') : new string[_headers.Length];

                txtCREDITOR.Text = _items[Array.IndexOf(_headers, "NAME1")];
                txtCOUNTRYCODE.Text = _items[Array.IndexOf(_headers, "COUNTRYCODE")];
                txtCOMPANYCODE.Text = _items[Array.IndexOf(_headers, "COMPANYCODE")];
                txtIBAN.Text = _items[Array.IndexOf(_headers, "IBAN")];
                txtVATREGNO.Text = _items[Array.IndexOf(_headers, "VATREGNO")];
                txtXPRO3.Text = _items[Array.IndexOf(_headers, "XPRO3")];
                txtXPRO4.Text = _items[Array.IndexOf(_headers, "XPRO4")];
            }
            catch { }
        }
        private string FilterCharacters(string value, string regexTemplate)
        {
            var regex = new Regex(regexTemplate);
            return regex.Replace(value, "");
        }

        private void UIElement_OnGotFocus(object sender, RoutedEventArgs e)
        {
            _focusedSupplierControl = this;
        }

        private void OnTextChanged(TextBox textBox, string filter)
        {
            if (textBox != null)
            {
                var selectionStart = textBox.SelectionStart;
                var oldLength = textBox.Text.Length;
                textBox.Text = FilterCharacters(textBox.Text, filter);
                // Moves the caret back by the count of removed characters: "AB;C" with the caret
                // at 4 becomes "ABC" with the caret at 3, never below zero.
                textBox.SelectionStart = Math.Max(selectionStart - (oldLength - textBox.Text.Length), 0);
            }
        }

        private void TextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Semicolons and line breaks are stripped because a semicolon separates the row's
            // columns.
            OnTextChanged(e.Source as TextBox, "[\r\n;]");
        }

        private void TxtIBANandVATNumber_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps ASCII letters and digits only, dropping spaces and punctuation.
            OnTextChanged(e.Source as TextBox, @"[^0-9a-zA-Z]");
        }

        private void TxtCOUNTRYCODE_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            OnTextChanged(e.Source as TextBox, "[^A-Z]");
            // Only uppercase A–Z survive, so lowercase typing is dropped; anything past two
            // letters is cut and the caret set to the end.
            if (txtCOUNTRYCODE.Text.Length > 2)
            {
                txtCOUNTRYCODE.Text = txtCOUNTRYCODE.Text.Substring(0, 2);
                txtCOUNTRYCODE.SelectionStart = 2;
            }
        }
    }
}
