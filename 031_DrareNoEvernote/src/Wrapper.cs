using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using DrareNo.Base;
using Evernote.EDAM.Error;
using Evernote.EDAM.NoteStore;
using Evernote.EDAM.Type;
using Thrift.Protocol;
using Thrift.Transport;

namespace DrareNo.Evernote
{
    /// <summary>
    /// The link to the note service: signs in with the tokens saved for the connection's login, offers
    /// the notebooks as nodes, and creates one note per rule for each object.
    /// </summary>
    internal class Wrapper : OAuthWebWrapper
    {
        private OAuthBrokerDelegateBase _oauthBrokerDelegate;
        private NoteStore.Client _noteStore;

        public Wrapper(ConfigBase config) : base(config)
        {
        }

        /// <summary>Built lazily; DoLogout drops it, so a new login loads its own saved tokens.</summary>
        protected override OAuthBrokerDelegateBase OAuthBrokerDelegate
        {
            get
            {
                if (_oauthBrokerDelegate == null)
                {
                    _oauthBroker = null;
                    _oauthBrokerDelegate = new OAuthBrokerDelegate { Proxy = GetProxy() };
                    if (!String.IsNullOrEmpty(OauthCallback)) _oauthBrokerDelegate.Callback = OauthCallback;
                }
                return _oauthBrokerDelegate;
            }
        }

        public override List<string> GetLogins()
        {
            return OAuthBrokerDelegate.GetLogins(null, "evernote");
        }

        public override User GetUser()
        {
            if (OAuthBroker.HasTokens()) User = OAuthBroker.GetUser();
            return User;
        }

        public override string GetParameter(string label)
        {
            if ("oauthUser".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // Falls back to the signed-in user's id when no login has been set, and keeps it.
                if (String.IsNullOrEmpty(OauthUser) && User != null) OauthUser = User.Id;
                return OauthUser;
            }
            return base.GetParameter(label);
        }

        /// <summary>Another login logs out.</summary>
        public override bool SetParameter(string label, string value)
        {
            if ("oauthUser".Equals(label, StringComparison.InvariantCultureIgnoreCase) && value != OauthUser) DoLogout();
            return base.SetParameter(label, value);
        }

        protected override bool DoLogin()
        {
            if (!OAuthBroker.HasTokens())
                throw new ICException(ErrorCode.NotAuthorized, "Not authorized", "No saved sign-in for \"" + OauthUser + "\"");
            return base.DoLogin();
        }

        /// <summary>The token is checked by listing the notebooks; then the note store is opened.</summary>
        protected override bool DoConnection()
        {
            if (!OAuthBroker.CheckAccessToken())
            {
                var error = OAuthBroker.LastError;
                throw new ICException(error.Code, error.Message, error.Text);
            }
            var transport = new THttpClient(OAuthBroker.GetTokenPart("evernoteUrl")) { proxy = GetProxy() };
            _noteStore = new NoteStore.Client(new TBinaryProtocol(transport));
            return base.DoConnection();
        }

        protected override void DoLogout()
        {
            _oauthBrokerDelegate = null;
            _noteStore = null;
            User = null;
            base.DoLogout();
        }

        /// <summary>The notebooks (id: guid).</summary>
        public override List<Node> GetNodes(string id)
        {
            if (!Connect()) return new List<Node>();
            return _noteStore.listNotebooks(OAuthBroker.GetAccessToken())
                .Select(n => new Node { Id = n.Guid, Name = n.Name, Type = "notebook", Icon = "notebook" }).ToList();
        }

        /// <summary>
        /// Each rule creates a note in its notebook: the title is the rule's name expression (the
        /// object's name when empty), the text one line "label: value" per rule field, and every file
        /// is attached and shown in the note.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) throw new ICException(ErrorCode.Fatal, "Internal error", "Provided ruleset is incompatible");

            var resources = files.Select(CreateResource).ToList();
            foreach (Config.Rule rule in ruleSet.Rules)
            {
                if (String.IsNullOrEmpty(rule.Notebook))
                    throw new ICException(ErrorCode.NotConfigured, "Missing configuration", "The rule has no notebook");

                var content = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE en-note SYSTEM \"http://xml.evernote.com/pub/enml2.dtd\"><en-note>");
                foreach (var field in rule.Fields)
                    content.Append("<div>").Append(SecurityElement.Escape(field.Label)).Append(": ")
                        .Append(SecurityElement.Escape(evaluator.Evaluate(field.Value, fields))).Append("</div>");
                foreach (var resource in resources)
                    content.Append("<en-media type=\"").Append(resource.Mime).Append("\" hash=\"")
                        .Append(BitConverter.ToString(resource.Data.BodyHash).Replace("-", "").ToLowerInvariant()).Append("\"/>");
                content.Append("</en-note>");

                var note = new Note
                {
                    NotebookGuid = rule.Notebook,
                    Title = evaluator.Evaluate(String.IsNullOrEmpty(rule.Name) ? "name" : rule.Name, fields),
                    Content = content.ToString(),
                    Resources = resources
                };
                try
                {
                    _noteStore.createNote(OAuthBroker.GetAccessToken(), note);
                }
                catch (EDAMUserException ex)
                {
                    throw new ICException(ex.ErrorCode == EDAMErrorCode.AUTH_EXPIRED ? ErrorCode.TokenExpired : ErrorCode.InvalidParameter, "Failed to create note", ex.Message, ex);
                }
                catch (EDAMNotFoundException ex)
                {
                    throw new ICException(ErrorCode.InvalidParameter, "Failed to create note", ex.Message, ex);
                }
                catch (EDAMSystemException ex)
                {
                    throw new ICException(ErrorCode.UnavailableServer, "Failed to create note", ex.Message, ex);
                }
            }
            return true;
        }

        private static Resource CreateResource(string file)
        {
            var body = File.ReadAllBytes(file);
            using (var md5 = MD5.Create())
            {
                return new Resource
                {
                    Data = new Data { Body = body, Size = body.Length, BodyHash = md5.ComputeHash(body) },
                    Mime = MimeMapping.GetMimeMapping(file),
                    Attributes = new ResourceAttributes { FileName = Path.GetFileName(file) }
                };
            }
        }
    }
}
