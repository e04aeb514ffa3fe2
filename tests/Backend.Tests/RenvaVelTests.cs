using System.Linq;
using RenvaVel;
using Xunit;

public class RenvaVelTests
{
    [Fact]
    public void LanguageListKeepsLicenceGatesAndOrder()
    {
        // Nothing is licensed here: Hebrew (105), the Asian and the Arabic languages stay out,
        // and banking only comes with hasBanking.
        var languages = ProjectLanguage.GetLanguages(false).ToList();
        var ids = languages.Select(l => l.Id).ToList();
        Assert.Contains(0, ids);
        Assert.DoesNotContain(105, ids);
        Assert.DoesNotContain(ids, id => IdrsLanguage.Language.IsAsian(id) || IdrsLanguage.Language.IsArabic(id));
        Assert.DoesNotContain(100, ids);
        Assert.Equal(languages.Select(l => l.Name).OrderBy(n => n, System.StringComparer.InvariantCultureIgnoreCase), languages.Select(l => l.Name));

        Assert.Contains(100, ProjectLanguage.GetLanguages(true).Select(l => l.Id));
    }

    [Fact]
    public void LanguageCompatibilitySkipsEmptySlots()
    {
        Assert.True(ProjectLanguage.IsCompatible(new[] { ProjectLanguage.IdNone, ProjectLanguage.IdNone }, 40));
        Assert.True(ProjectLanguage.IsCompatible(new[] { 0, ProjectLanguage.IdNone }, 1));
        Assert.False(ProjectLanguage.IsCompatible(new[] { 0, ProjectLanguage.IdNone }, 40));
        Assert.False(ProjectLanguage.IsCompatible(0, 0));
    }
}
