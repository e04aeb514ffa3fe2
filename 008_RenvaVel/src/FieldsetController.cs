namespace RenvaVel.Fields
{
    /// <summary>A fields panel that takes a value read elsewhere (a zone drawn on the page) into its focused field.</summary>
    public interface IFieldsetUI
    {
        void SetValue(string text);
    }

    /// <summary>Tracks the fields panel that has the focus; values read go to it.</summary>
    public class FieldsetController
    {
        public static FieldsetController Instance { get; } = new FieldsetController();

        public IFieldsetUI Fieldset { get; set; }

        public void SetValue(string text) => Fieldset?.SetValue(text);
    }
}
