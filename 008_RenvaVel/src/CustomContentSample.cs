/*
 * Holds a display name and a content string, both set only in the constructor; ToString returns
 * the name, so text displays of the object show it.
 */
namespace RenvaVel
{
    public class CustomContentSample
    {
        public string DisplayName { get; private set; }
        public string CustomContent { get; private set; }

        public CustomContentSample(string displayName, string customContent)
        {
            this.DisplayName = displayName;
            this.CustomContent = customContent;
        }

        public override string ToString()
        {
            return DisplayName;
        }


    }
}
