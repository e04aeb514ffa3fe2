using System;
using System.IO;
using DraneTia;
using IPSxCore;
using Xunit;

public class DraneTiaMailTests
{
    // ConnectorMailSettings takes its factory (a WPF-typed PluginFactory) at construction,
    // which Mono can't load, so the settings are not tested here.

    [Fact]
    public void AddressBookProvidersAreReadFromSettingsFile()
    {
        var dir = Path.Combine(Path.GetTempPath(), "dranetia-mail-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Settings"));
        var id = Guid.NewGuid();
        File.WriteAllText(Path.Combine(dir, "Settings", "emailaddressbookproviders.xml"),
            "<EmailAddressBookProviders>" +
            "<EmailAddressBookProvider id=\"" + Guid.NewGuid() + "\" type=\"Mapi\" name=\"Local\" default=\"false\" />" +
            "<EmailAddressBookProvider id=\"" + id + "\" type=\"Mapi\" name=\"Office\" login=\"me\" default=\"true\" />" +
            "<EmailAddressBookProvider id=\"" + Guid.NewGuid() + "\" type=\"Missing\" name=\"Gone\" />" +
            "</EmailAddressBookProviders>");
        SystemVariables.SetDataDir(dir);
        try
        {
            var providers = EmailAddressBookProvidersSettings.Instance.EmailAddressBookProviders;
            Assert.Equal(2, providers.Count);
            var office = EmailAddressBookProvidersSettings.Instance.DefaultEmailAddressBookProvider;
            Assert.IsType<MapiEmailAddressBookProvider>(office);
            Assert.Equal(id, office.Id);
            Assert.Equal("me", office.Login);
            Assert.Equal(AuthenticationMode.Prohibited, office.AuthenticationMode);

            office.Name = "Office 2";
            EmailAddressBookProvidersSettings.Instance.WriteEmailAddressBookProviders();
            Assert.Contains("name=\"Office 2\"", File.ReadAllText(Path.Combine(dir, "Settings", "emailaddressbookproviders.xml")));
        }
        finally
        {
            SystemVariables.SetDataDir(null);
            Directory.Delete(dir, true);
        }
    }
}
