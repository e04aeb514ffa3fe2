using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.FiniteStateMachines;
using LanvaLio.Messages;
using LanvaLio.Services;
using Newtonsoft.Json;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the LanvaLio stand-in server (stubs/LanvaLioServer) on a free loopback port.
    /// </summary>
    public class LanvaLioServerFixture : IDisposable
    {
        readonly Process server;

        public LanvaLioServerFixture() : this("--user alice:secret:alice@example.com --token-lifetime 32")
        {
        }

        protected LanvaLioServerFixture(string arguments)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = new Uri($"http://127.0.0.1:{port}/");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanvaLioServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.StandardOutput.ReadLine();
        }

        public Uri Url { get; }

        public Connection SignIn(string database = "DEMO")
        {
            var connection = new Connection(Url);
            connection.SignInUser(null, null, "alice", "secret");
            connection.Context.Database = database;
            return connection;
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    public class LanvaLioTests : IClassFixture<LanvaLioServerFixture>
    {
        readonly LanvaLioServerFixture server;

        public LanvaLioTests(LanvaLioServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ImportsABatchThroughAnActiveChannel()
        {
            using (var connection = server.SignIn("IMPORT"))
            {
                Assert.Equal("alice", connection.CurrentUser);
                var factory = new ServiceFactory(connection);
                var channels = factory.GetService<IImportChannelService>();
                channels.Create(new MImportChannelCreateData { Code = new MCode("SCAN") });
                channels.Create(new MImportChannelCreateData { Code = new MCode("OLD") });
                factory.GetService<IImportChannelService>().Desactivate(new MCode("OLD"));
                var active = channels.Search(new MImportChannelSearchCriteria { State = new MState("active") });
                Assert.Equal(new[] { "SCAN" }, active.Select(c => c.Code.Code));

                var imports = factory.GetService<IStandardImportBatchService>();
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "%PDF-1.4 test");
                MCode batch = imports.StartCreateBatch(new MSIBatchCreateData { ImportChannel = active[0].Code });
                MCode unit = imports.AddUnit(batch, new MSIUnitCreateData());
                MCode document = imports.AddDocument(batch, unit, new MSIDocumentCreateData());
                imports.UploadDocumentFromFile(batch, unit, document, file);
                imports.CommitBatch(batch);

                using (var back = imports.DownloadDocument(batch, unit, document))
                using (var reader = new StreamReader(back.GetReadingStream()))
                {
                    Assert.Equal("%PDF-1.4 test", reader.ReadToEnd());
                }
            }
        }

        [Fact]
        public void AnExpiringAccessTokenIsRefreshed()
        {
            using (var connection = server.SignIn())
            {
                string first = connection.Context.Tokens.AccessToken;
                // The stand-in's tokens live 32 s; within 30 s of the end they count as expired.
                Thread.Sleep(3000);
                var factory = new ServiceFactory(connection);
                factory.GetService<IImportChannelService>().Search(new MImportChannelSearchCriteria());
                Assert.NotEqual(first, connection.Context.Tokens.AccessToken);
                Assert.Equal("alice", connection.CurrentUser);
            }
        }

        [Fact]
        public void ServerErrorsReachTheCallerAsTheirException()
        {
            using (var connection = server.SignIn())
            {
                var imports = new ServiceFactory(connection).GetService<IStandardImportBatchService>();
                var error = Assert.Throws<UnknownInstanceServiceException>(() => imports.CommitBatch(new MCode("nope")));
                Assert.Equal(404, error.StatusCode);
                Assert.Contains("nope", error.Message);
            }

            var anonymous = new Connection(server.Url);
            anonymous.Context.Database = "DEMO";
            Assert.True(anonymous.IsAnonymous);
            Assert.Throws<SecurityServiceException>(() => new ServiceFactory(anonymous).GetService<IImportChannelService>().Search(new MImportChannelSearchCriteria()));
        }

        [Fact]
        public void SettingAFieldsValuesReplacesItsOldValuesInThatGroupOnly()
        {
            var form = new MWFForm();
            form.SetValueForField("LINE", 0, "AMOUNT", 0, "10");
            form.SetValuesForField("LINE", 1, "AMOUNT", "20", "30");
            Assert.Equal(new[] { "10" }, form.GetValuesForField("LINE", 0, "AMOUNT"));
            Assert.Equal(new[] { "20", "30" }, form.GetValuesForField("LINE", 1, "AMOUNT"));

            var card = new MIndexCard();
            card.SetValueForField("G", 1, "F", 0, "10");
            card.SetValuesForField("G", 0, "F", "a", "b", "c");
            card.SetValuesForField("G", 0, "F", "x");
            Assert.Equal(new[] { "x" }, card.GetValuesForField("G", 0, "F"));
            Assert.Equal(new[] { "10" }, card.GetValuesForField("G", 1, "F"));
        }

        [Fact]
        public void CopiedMessagesKeepTheirContent()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "%PDF-1.4 test");
            using (var file = new TorroVan.Types.BinaryData(path, true))
            {
                var upload = new MXSAMasterDataTableUploadConfig { Data = new MXSAMasterDataTableUploadData { Binary = file } };
                var sign = new MSignatureAddData(new MSignatureAddData { Binary = file, Certificate = file });
                var content = new MBinaryContentCreateData { DataAsRawBinary = file };
                foreach (var copy in new[] { new MLTABinaryData(new MLTABinaryData { Binary = file }).Binary,
                    ((MXSAMasterDataTableUploadData)new MXSAMasterDataTableUploadConfig(upload).Data).Binary, sign.Binary, sign.Certificate,
                    new MUserPhotoInfo(new MUserPhotoInfo { Photo = file }).Photo, new MXSAConfigurationCreateData(new MXSAConfigurationCreateData { Binary = file }).Binary,
                    new MImportBatchDocumentCreateData(new MImportBatchDocumentCreateData { Filename = "a.pdf", Binary = file }).Binary,
                    new MDocumentProcessingCreateData(new MDocumentProcessingCreateData { Binary = file }).Binary, new MBinaryContentCreateData(content).DataAsRawBinary })
                    using (var reader = new StreamReader(copy.GetReadingStream()))
                        Assert.Equal("%PDF-1.4 test", reader.ReadToEnd());
            }
            Assert.Null(new MLoggingDetailBaseInfo(new MLoggingDetailBaseInfo { Labels = null }).Labels);

            var version = JsonConvert.DeserializeObject<MDCObjectVersionInfo>("{\"versionNumber\":\"2\",\"renditions\":null,\"versions\":[{\"versionNumber\":\"1\"}]}");
            new MDCObjectVersionInfo(version).Versions[0].VersionNumber = "1b";
            Assert.Equal("1", version.Versions[0].VersionNumber);

            var rule = new MWFRoutingCondition { Groups = { new MWFRoutingGroupCondition { Fields = { new MWFRoutingFieldCondition { Operand = "eq" } } } } };
            new MActionRouting(new MActionRouting { Conditions = { rule } }).Conditions[0].Groups[0].Fields[0].Operand = "ne";
            new MWFRouting(new MWFRouting { Conditions = { rule } }).Conditions[0].Groups[0].Fields[0].Operand = "ne";
            Assert.Equal("eq", rule.Groups[0].Fields[0].Operand);

            var list = new MAuthorityListData { Labels = { new MLocalizedLabel { Value = "Colours" } }, Descriptions = { new MLocalizedDescription { Value = "Paint" } } };
            var listCopy = new MAuthorityListData(list);
            listCopy.Labels[0].Value = "Colors";
            listCopy.Descriptions[0].Value = "Ink";
            Assert.Equal(new[] { "Colours", "Paint" }, new[] { list.Labels[0].Value, list.Descriptions[0].Value });
        }

        [Fact]
        public void TheStartEventGivesARecordWithNoStatusItsFirstState()
        {
            var fsm = new ExternalTableListFSM();
            Assert.Equal(ExternalTableListFSM.EventEnum.Create, Assert.Single(fsm.GetAvailableEvents(null)));
            Assert.True(fsm.TryGetNextState(null, ExternalTableListFSM.EventEnum.Create, out var state));
            Assert.Equal(ExternalTableListFSM.StateEnum.Active, state);
            Assert.True(fsm.TryGetNextState(state, ExternalTableListFSM.EventEnum.Desactivate, out state));
            Assert.Equal(ExternalTableListFSM.StateEnum.Inactive, state);
        }

        [Fact]
        public void SigningOutAfterARefusedSignInLeavesTheConnectionAnonymous()
        {
            using (var connection = new Connection(server.Url))
            {
                Assert.ThrowsAny<Exception>(() => connection.SignInUser(null, null, "alice", "wrong"));
                connection.SignOut();
                Assert.True(connection.IsAnonymous);
            }
        }

        // Records the path of each GET sent through it and answers nothing.
        class RecordingConnection : System.Runtime.Remoting.Proxies.RealProxy
        {
            public readonly System.Collections.Generic.List<string> Paths = new System.Collections.Generic.List<string>();

            public RecordingConnection() : base(typeof(IConnection)) { }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                if (call.MethodName.StartsWith("SendGet")) Paths.Add((string)call.Args[0]);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void WorkflowsToSuperviseAreSearchedWhereTheyAreCounted()
        {
            var connection = new RecordingConnection();
            var workflows = (IWorkflowService)Activator.CreateInstance(typeof(ServiceFactory).Assembly.GetType("LanvaLio.Services.API.WorkflowService"), connection.GetTransparentProxy());
            workflows.CountWorkflowsToSupervise(new MWFSearchBaseData());
            workflows.SearchWorkflowsToSupervise(new MWFSearchBaseData());
            workflows.SearchWorkflowsToSuperviseAsync(new MWFSearchBaseData());
            Assert.Equal(new[] { "/database/code({database})/workflow/tosupervise1" }, connection.Paths.Distinct());
        }

        [Fact]
        public void DeletionCriteriaSearchTheLogicallyDeletedObjects()
        {
            Assert.Equal(LanvaLio.Enums.EDCObjectDeletedFilter.NotLogicallyDeletedOnly, new LanvaLio.Tools.DCObjectQueryBuilder().SearchCriteria.DeletedObjects);
            Assert.Equal(LanvaLio.Enums.EDCObjectDeletedFilter.LogicallyDeletedOnly, new LanvaLio.Tools.DCObjectQueryBuilder().AddMinimumDeletionDateCriteria(new DateTime(2024, 1, 1)).SearchCriteria.DeletedObjects);
        }
    }
}
