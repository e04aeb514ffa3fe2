namespace RenvaVel
{
    /// <summary>What a progress window asks of the job it shows.</summary>
    public interface IProgressListener
    {
        /// <summary>True while the job still runs.</summary>
        bool InProgress();
    }
}
