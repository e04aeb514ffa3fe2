using System;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MClipboardSummaryInfo
  // **************************************************************************

  /// <summary>
  /// Summary information of a <see cref="MClipboard"/>.
  /// </summary>
  [Serializable]
  public class MClipboardSummaryInfo : MBaseSummaryInfo
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public MClipboardSummaryInfo()
    {
      // There are no fields of its own; all state lives in the base summary info.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MClipboardSummaryInfo to copy</param>
    public MClipboardSummaryInfo(MClipboardSummaryInfo toCopy) : base(toCopy)
    {
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // Initialize only delegates to the base reset.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
