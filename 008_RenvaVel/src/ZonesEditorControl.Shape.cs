namespace RenvaVel
{
    public partial class ZonesEditorControl
    {
        /// <summary>The drawing slots (shapeProperties) of the editor's own rectangles, as numbered in Prop.</summary>
        private enum Shape : byte
        {
            Analyzing = Prop.Analyzing,
            RegionCapture = Prop.SelectArea,
            AddZone = Prop.Actual,
            QuickZone = Prop.Temporary,
        }
    }
}
