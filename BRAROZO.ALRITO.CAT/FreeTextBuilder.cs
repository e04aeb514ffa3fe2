using System.Collections.Generic;
using System.Drawing;
using BRAROZO.ALRITO.CAT.FreeText;

namespace BRAROZO.ALRITO.CAT.FreeTextBuilder
{
  /// <summary>
  /// Recognition results by page and zone.
  /// </summary>
  public class AbstractFreeText : List<List<RecoResult>>
  {
  }

  /// <summary>
  /// The recognised strings of one zone.
  /// </summary>
  public class RecoResult : List<FuzzyString>
  {
  }

  /// <summary>
  /// A recognised string: its characters and where it stands.
  /// </summary>
  public class FuzzyString : List<FuzzyChar>
  {
    public Rectangle BoundingBox { get; set; }
  }
}
