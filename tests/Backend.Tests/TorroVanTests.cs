using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorroVan.Extensions;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Services;
using TorroVan.Services.Cache;
using TorroVan.Tools;
using TorroVan.Types;
using Xunit;

/// <summary>
/// Starts the TorroVan stand-in server (stubs/TorroVanServer) on a free loopback port, once for
/// the test class. Its database name holds characters the path codec must escape.
/// </summary>
public sealed class TorroVanServerFixture : IDisposable
{
    public const string Database = "Dé mo_1";
    public const string User = "alice";
    public const string Password = "s3cret";

    private readonly Process process;

    public TorroVanServerFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorroVanServer.exe");
        // The token lives 62 s: 2 s more than the client's renewal margin.
        string args = Port + " --database \"" + Database + ":EN,FR\" --user " + User + ":" + Password + " --token-lifetime 62";
        bool mono = Type.GetType("Mono.Runtime") != null;
        process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            CreateNoWindow = true
        });
        string line = process.StandardOutput.ReadLine();
        if (line == null || !line.Contains("listening"))
        {
            throw new InvalidOperationException("The TorroVan stand-in server did not start: " + line);
        }
    }

    public int Port { get; }

    public string Server => "http://127.0.0.1:" + Port;

    public IServiceFactory Connect(string password = Password)
    {
        return APIFactory.CreateFactoryFactory(new ConnectionInformations(Server, Database, User, password, null, false, "EN", false), false);
    }

    public void Dispose()
    {
        if (!process.HasExited)
        {
            process.Kill();
        }
        process.Dispose();
    }
}

public class TorroVanTests : IClassFixture<TorroVanServerFixture>
{
    private readonly TorroVanServerFixture server;

    public TorroVanTests(TorroVanServerFixture server)
    {
        this.server = server;
    }

    private static string TempFile(int size)
    {
        string path = Path.Combine(Path.GetTempPath(), "torrovan-" + Guid.NewGuid().ToString("N") + ".txt");
        var bytes = new byte[size];
        new Random(size).NextBytes(bytes);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    private static byte[] ReadAll(BinaryData data)
    {
        using (var ms = new MemoryStream())
        {
            data.GetReadingStream().CopyTo(ms);
            return ms.ToArray();
        }
    }

    [Fact]
    public void CreateLoadAndDownloadObjectThroughTheFactory()
    {
        string file = TempFile(5000);
        try
        {
            IServiceFactory factory = server.Connect();
            Assert.True(factory.IsConnected);
            Assert.Equal(TorroVanServerFixture.Database, factory.Session.getDatabaseName());
            IDCObjectService objects = factory.GetService<IDCObjectService>();

            MCode code = DCObjectBuilder.getNewInstance()
                .addObjectType("INVOICE")
                .addLabel("EN", "Invoice 42")
                .addIndexValue("MAIN", 0, "NUMBER", "42")
                .addBinaryData(new FileInfo(file))
                .create(objects);

            MDCObjectShortInfo shortInfo = objects.LoadShortInfo(code);
            Assert.Equal(code, shortInfo.Code);
            Assert.Equal("INVOICE", shortInfo.Properties.ObjectType.Code);
            Assert.Equal("Invoice 42", shortInfo.Properties.Labels.Single().Value);
            Assert.NotNull(objects.LoadIndexCardInfo(code).IndexCard);

            MDCObjectInfo info = objects.Load(code);
            Assert.Equal(Path.GetFileName(file), info.RootVersion.BinaryInfo.BaseInfo.OriginalFileName);
            Assert.Equal("text/plain", info.RootVersion.BinaryInfo.BaseInfo.MimeType);
            Assert.Equal(info.RootVersion.Code, objects.LoadFullInfo(code).RootVersion.Code);

            using (BinaryData downloaded = objects.DownloadVersion(code, info.RootVersion.Code))
            {
                Assert.Equal(Path.GetFileName(file), downloaded.OriginalFileName);
                Assert.Equal(File.ReadAllBytes(file), ReadAll(downloaded));
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void LargeFileUploadSendsChunksThenCreatesWithTheFileId()
    {
        // Three chunks of at most 786,432 bytes.
        string file = TempFile(1600000);
        try
        {
            IServiceFactory factory = server.Connect();
            ((ConnectionWeb)factory.Connection).UseLargeFileUploadProtocol = true;
            IDCObjectService objects = factory.GetService<IDCObjectService>();

            MCode code = DCObjectBuilder.getNewInstance().addObjectType("SCAN").addBinaryData(new FileInfo(file)).create(objects);

            MDCObjectInfo info = objects.Load(code);
            Assert.Equal(1600000L, info.RootVersion.BinaryInfo.BaseInfo.FileSize);
            using (BinaryData downloaded = objects.DownloadVersion(code, info.RootVersion.Code))
            {
                Assert.Equal(File.ReadAllBytes(file), ReadAll(downloaded));
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ServerErrorsReachTheCallerWithTheirNature()
    {
        var login = Assert.Throws<TorroVanRestApiException>(() => server.Connect("wrong"));
        Assert.Equal(401, login.ResponseCode);
        Assert.Equal(MServerError.NATURE_SECURITY, login.ServerError.Nature);

        IDCObjectService objects = server.Connect().GetService<IDCObjectService>();
        var missing = Assert.Throws<TorroVanRestApiException>(() => objects.Load(new MCode("NO_SUCH/OBJECT")));
        Assert.Equal(404, missing.ResponseCode);
        Assert.Equal(MServerError.NATURE_UNKNOWN_INSTANCE, missing.ServerError.Nature);
        Assert.Equal("Unknown object 'NO_SUCH/OBJECT'", missing.Message);
    }

    [Fact]
    public void PathCodesKeepLettersAndDigitsAndEscapeEverythingElse()
    {
        Assert.Equal("D_C3_A9_20mo__1_2Fx", TorroVanPathParameterCodec.EncodePathParameter("Dé mo_1/x", Encoding.UTF8));
        Assert.Equal("Dé mo_1/x", TorroVanPathParameterCodec.DecodePathParameter("D_C3_A9_20mo__1_2Fx", Encoding.UTF8));
        Assert.Throws<ArgumentException>(() => TorroVanPathParameterCodec.DecodePathParameter("abc_4", Encoding.UTF8));
    }

    [Fact]
    public void TokenCloseToItsExpiryIsRenewedBeforeTheCall()
    {
        IServiceFactory factory = server.Connect();
        string first = factory.Session.Tokens.AccessToken;
        // The server's tokens live 62 s (whole seconds), so 3.5 s later they are inside the 60 s renewal margin.
        Thread.Sleep(3500);

        MCode code = DCObjectBuilder.getNewInstance().addObjectType("NOTE").create(factory.GetService<IDCObjectService>());

        Assert.NotNull(code.Code);
        Assert.NotEqual(first, factory.Session.Tokens.AccessToken);
    }
    [Fact]
    public void FactoryFindsEveryCacheAndServicesFillTheirPathPlaceholders()
    {
        IServiceFactory factory = server.Connect();
        Assert.IsType<PresentationWFNTUploadService>(factory.GetCacheService<IWFNTUploadService>());

        // The stand-in has no event-log route: its answer names the path the client built.
        var error = Assert.Throws<TorroVanRestApiException>(() => factory.GetService<IWorkflowEventLogService>().Load(new MCode("EV1")));
        Assert.EndsWith("/workfloweventlog/code(EV1)", error.Details);
    }

    [Fact]
    public void ChunkedStreamReadsToItsEndAndRefusesACutOne()
    {
        byte[] bytes = Encoding.ASCII.GetBytes("chunked payload");
        var encoded = new MemoryStream();
        var writer = new ChunkedOutputStream(encoded, 4);
        writer.Write(bytes, 0, bytes.Length);
        writer.Close();

        var decoded = new MemoryStream();
        new ChunkedInputStream(new MemoryStream(encoded.ToArray()), 4).CopyTo(decoded);
        Assert.Equal(bytes, decoded.ToArray());

        var cut = new MemoryStream(encoded.ToArray(), 0, (int)encoded.Length - 2);
        Assert.Throws<IOException>(() => new ChunkedInputStream(cut, 4).CopyTo(new MemoryStream()));
    }

    // Answers every call on T with what the function gives for the method's name.
    private class Backend<T> : System.Runtime.Remoting.Proxies.RealProxy
    {
        private readonly Func<string, object> answer;

        public Backend(Func<string, object> answer) : base(typeof(T)) { this.answer = answer; }

        public T Service => (T)GetTransparentProxy();

        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            return new System.Runtime.Remoting.Messaging.ReturnMessage(answer(call.MethodName), null, 0, call.LogicalCallContext, call);
        }
    }

    [Fact]
    public void CachedTablesOfApplicationsWhoseJoinedCodesMatchStayApart()
    {
        var cached = new PresentationXServiceApplicationService(new Backend<IXServiceApplicationService>(m => new MXSAMasterDataTableInfo()).Service);
        MXSAMasterDataTableInfo first = cached.LoadMasterDataTable(new MCode("AB"), new MCode("C"));
        Assert.Same(first, cached.LoadMasterDataTable(new MCode("AB"), new MCode("C")));
        Assert.NotSame(first, cached.LoadMasterDataTable(new MCode("A"), new MCode("BC")));
    }

    [Fact]
    public void AnAccessControlListInstanceIsLoadedAgainAfterItsUpdate()
    {
        int loads = 0;
        var cached = new PresentationAccessControlListService(new Backend<IAccessControlListService>(m =>
        {
            if (m != "LoadInstance") return null;
            loads++;
            return new MAccessControlListInstanceInfo();
        }).Service);
        cached.LoadInstance(new MCode("ACL"));
        cached.LoadInstance(new MCode("ACL"));
        Assert.Equal(1, loads);
        cached.Update(new MCode("ACL"), new MAccessControlListData());
        cached.LoadInstance(new MCode("ACL"));
        Assert.Equal(2, loads);
    }

    [Fact]
    public void AFolderIsLoadedAgainAfterAnObjectIsCreatedInIt()
    {
        int loads = 0;
        var cached = new PresentationDCObjectService(new Backend<IDCObjectService>(m =>
        {
            if (m != "Load") return null;
            loads++;
            return new MDCObjectInfo();
        }).Service);
        cached.Load(new MCode("FOLDER"));
        cached.Load(new MCode("FOLDER"));
        Assert.Equal(1, loads);
        cached.Create(new MDCObjectCreateData());
        cached.Load(new MCode("FOLDER"));
        Assert.Equal(2, loads);
    }

    [Fact]
    public void ATaskTypeDeletedThroughTheCacheIsDeleted()
    {
        var calls = new System.Collections.Generic.List<string>();
        var cached = new PresentationTaskTypeService(new Backend<ITaskTypeService>(m => { calls.Add(m); return null; }).Service);
        cached.Delete(new MCode("REVIEW"));
        Assert.Equal(new[] { "Delete" }, calls);
    }

    [Fact]
    public void AUserSearchForAPageIsAskedOfTheServer()
    {
        int searches = 0;
        var cached = new PresentationUserService(new Backend<IUserService>(m =>
        {
            if (m == "SearchShortInfo") searches++;
            return new System.Collections.Generic.List<MUserShortInfo>();
        }).Service);
        var all = cached.SearchShortInfo(new MUserSearchCriteria());
        Assert.Same(all, cached.SearchShortInfo(new MUserSearchCriteria()));
        var page = cached.SearchShortInfo(new MUserSearchCriteria { Paging = new MSearchPaging { Offset = 25 } });
        Assert.NotSame(all, page);
        Assert.Equal(2, searches);
        var acls = new PresentationAccessControlListService(new Backend<IAccessControlListService>(m => new System.Collections.Generic.List<MAccessControlListInfo>()).Service);
        Assert.NotSame(acls.Search(new MAccessControlListSearchCriteria()), acls.Search(new MAccessControlListSearchCriteria { Paging = new MSearchPaging { Offset = 25 } }));
    }

    [Fact]
    public void PluginAndAttachCallsFillEveryPlaceholderOfTheirPath()
    {
        IServiceFactory factory = server.Connect();

        // The stand-in has no plug-in or workflow routes: its answer names the path the client built.
        var error = Assert.Throws<TorroVanRestApiException>(() => factory.GetService<IPluginService>().Enable(new MCode("P1")));
        Assert.EndsWith("/plugin/code(P1)/enable", error.Details);
        error = Assert.Throws<TorroVanRestApiException>(() => factory.GetService<IWorkflowExecutionService>().AttachObjectToExecution(new MCode("E1"), new MCode("O1")));
        Assert.EndsWith("/workflowexecution/code(E1)/attachobject/code(O1)", error.Details);
    }

    [Fact]
    public void WorkflowsToSuperviseAreSearchedWhereTheyAreCounted()
    {
        IWorkflowService workflows = server.Connect().GetService<IWorkflowService>();

        // The stand-in has no workflow routes: its answer names the path the client built.
        var counted = Assert.Throws<TorroVanRestApiException>(() => workflows.CountWorkflowsToSupervise(new MWFSearchBaseData()));
        var searched = Assert.Throws<TorroVanRestApiException>(() => workflows.SearchWorkflowsToSupervise(new MWFSearchBaseData()));
        Assert.EndsWith("/workflow/tosupervise1", searched.Details);
        Assert.Equal(counted.Details, searched.Details);
    }

    [Fact]
    public void OnlyTheDatabasesAdministratorIsLoggedOnTheAdminDatabase()
    {
        Assert.True(new SessionInformation(SessionInformation.DBSA_LOGIN, null, "dbsa", "pw", null, "EN").isLoggedOnAdminDatabase());
        Assert.False(new SessionInformation(SessionInformation.DBSA_LOGIN, null, "alice", "pw", null, "EN").isLoggedOnAdminDatabase());
    }

    [Fact]
    public void LocalToUtcConvertsFromTheGivenZone()
    {
        var zone = TimeZoneInfo.CreateCustomTimeZone("Test+3", TimeSpan.FromHours(3), "Test+3", "Test+3");

        Assert.Equal(new DateTime(2024, 5, 1, 9, 0, 0), new DateTime(2024, 5, 1, 12, 0, 0).LocalToUtc(zone));
    }

    [Fact]
    public void ASessionWithoutDatabaseEqualsItsCopy()
    {
        var session = new SessionInformation(SessionInformation.DBSA_LOGIN, null, "alice", "pw", null, "EN");

        Assert.True(session.Equals(new SessionInformation(session)));
    }

    [Fact]
    public void TheRolesOfTheUserActedForDecideTheRightOnAnObject()
    {
        var session = new SessionInformation(SessionInformation.NORMAL_LOGIN, null, "alice", "pw", "bob", "EN");
        var bob = new MUserInfo { Code = new MCode("bob"), Data = new MUserUpdateData() };
        var instance = new MAccessControlListInstanceInfo();
        instance.Roles.Add(new MAccessControlListRoleInstance { Role = new MCode("READER"), User = new MCode("bob") });
        var acl = new MAccessControlListInfo();
        acl.Entries.Add(new MAccessControlListEntryData { Type = MAccessControlListEntryData.TYPE_ROLE, Role = new MCode("READER"), ResourceSelection = MSecurityRule.RESOURCESELECTION_ALL_RESOURCES, ReadPermission = "G" });
        var security = new BaseSecurityServiceImpl(new Backend<Connection>(m => session).Service,
            new Backend<IAccessControlListService>(m => m == "LoadInstance" ? (object)instance : acl).Service, null,
            new Backend<IUserService>(m => bob).Service, null);

        Assert.True(security.HasPermissionOnObject(new MDCObjectShortInfo { AclInstance = new MCode("I1") }, BaseRight.READ, BaseResource.OBJECTS, new MCode("INVOICE")));
    }

    [Fact]
    public void ACopiedMessageLeavesItsSourceAlone()
    {
        var condition = new MActionRoutingCondition { Operand = MActionRoutingCondition.OPERAND_EQUALS };
        var copy = new MActionRouting(new MActionRouting { Conditions = { condition } });
        copy.Conditions[0].Operand = MActionRoutingCondition.OPERAND_NOT_EQUALS;
        copy.Conditions[0].Values.Add("B");
        var list = new MAuthorityListData { Labels = { new MLocalizedLabel("EN", "Colours") }, Descriptions = { new MLocalizedDescription("EN", "Paint") } };
        var listCopy = new MAuthorityListData(list);
        listCopy.Labels[0].Value = "Colors";
        listCopy.Descriptions[0].Value = "Ink";

        Assert.Equal(MActionRoutingCondition.OPERAND_EQUALS, condition.Operand);
        Assert.Empty(condition.Values);
        Assert.Equal(new[] { "Colours", "Paint" }, new[] { list.Labels[0].Value, list.Descriptions[0].Value });
    }

    [Fact]
    public void SettingAFieldsValuesReplacesItsOldValuesInThatGroupOnly()
    {
        var form = new MWFForm();
        form.SetValueForField("LINE", 0, "AMOUNT", 0, "10");
        form.SetValuesForField("LINE", 1, "AMOUNT", "a", "b", "c");
        form.SetValuesForField("LINE", 1, "AMOUNT", "x");
        var card = new MIndexCard();
        card.SetValueForField("LINE", 0, "AMOUNT", 0, "10");
        card.SetValuesForField("LINE", 1, "AMOUNT", "20");

        Assert.Equal(new[] { "x" }, form.GetValuesForField("LINE", 1, "AMOUNT"));
        Assert.Equal(new[] { "10" }, form.GetValuesForField("LINE", 0, "AMOUNT"));
        Assert.Equal(new[] { "10" }, card.GetValuesForField("LINE", 0, "AMOUNT"));
    }

    [Fact]
    public void DeletionCriteriaSearchTheLogicallyDeletedObjects()
    {
        Assert.Equal(MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_NOT_LOGICALLY_DELETED_ONLY, new DCObjectQueryBuilder().SearchCriteria.DeletedObjects);
        Assert.Equal(MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_LOGICALLY_DELETED_ONLY, new DCObjectQueryBuilder().AddDeletionUserCriteria(new MCode("bob")).SearchCriteria.DeletedObjects);
    }
}
