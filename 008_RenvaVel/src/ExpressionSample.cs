/*
 * Pairs a display name with an expression string that can be set only inside the class, and reads
 * an empty name back as null.
 */
namespace RenvaVel
{
    public class ExpressionSample
    {
        private readonly string _displayName;
        public string DisplayName
        {
            get
            {
                // Empty names become null here, but ToString returns the raw field, so a sample
                // built with "" gives null from DisplayName and "" from ToString.
                if (string.IsNullOrEmpty(_displayName))
                {
                    return null;
                }
                return _displayName;
            }
        }
        public string Expression { get; private set; } 
        public ExpressionSample(string displayName, string expression)
        {
            _displayName = displayName;
            this.Expression = expression;
        }

        public override string ToString()
        {
            return _displayName;
        }
    }
}
