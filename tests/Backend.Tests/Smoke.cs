using Xunit;
public class Smoke { [Fact] public void Runs() { Assert.Equal("^\\d{3}$", IPSx.Api.IPSxGlobal.ToRegex("9[3]")); } }
