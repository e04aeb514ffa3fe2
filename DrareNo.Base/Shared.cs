using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace DrareNo.Base
{
    /// <summary>Kinds of node in the setup dialogs' configuration tree.</summary>
    public enum NodeType
    {
        None = 0,
        Connection, CONNECTION = Connection,
        RuleSet, RULESET = RuleSet, RULE_SET = RuleSet,
        Rule, RULE = Rule
    }
}

namespace DrareNo
{
    /// <summary>
    /// Error codes reported by connectors and the facade. The connectors were written against more
    /// than one spelling of the same code, so the spellings stand side by side as aliases.
    /// </summary>
    public enum ErrorCode
    {
        OK = 0, None = OK, none = OK, Success = OK,
        Unknown = 1, UnknownError = Unknown,
        Error, GenericError, Exception, Fatal, External,
        Internal, InternalError = Internal, INTERNALERROR = Internal, internalError = Internal,
        Unexpected, UnexpectedError = Unexpected, UNEXPECTEDERROR = Unexpected, UnexpectedException = Unexpected,
        GenericUnhandledException, RuntimeError,
        InvalidParameter, INVALIDPARAMETER = InvalidParameter, invalidParameter = InvalidParameter, InvalidParameters = InvalidParameter,
        BadParameters, BadParams = BadParameters, BadRequest, MissingValue, InvalidDataProvided, InvalidAttribute,
        InvalidConfiguration, invalidConfiguration = InvalidConfiguration, InvalidConfig = InvalidConfiguration,
        MissingConfiguration, MissingConfigurationField, NotConfigured,
        NotSupported, NOT_SUPPORTED = NotSupported, FeatureNotSupported, OperationNotSupported, APINotSupported, NotImplemented, UnsupportedVersion,
        AccessDenied, ACCESSDENIED = AccessDenied, NOACCESS, PermissionDenied, Unauthorized, NotAuthorized,
        InvalidLogin, InvalidCredentials, CredentialsError, LoginInvalidCredentials, LoginInvalidServer, LoginInvalidUrl,
        InvalidToken, TokenExpired, ErrorParsingAccessToken,
        InvalidURL, InvalidConnection, CannotConnect, ConnectionFailed, COMMUNICATIONERROR, soapConnection,
        Unavailable, UnavailableResource, UnavailableServer, ServerUnavailable, WebServiceUnavailable,
        INVALIDDATABASE, ConnectionInvalidDatabase,
        InvalidObjectType, InvalidObjectClass, InvalidFormat, InvalidResult, InvalidExpression, ExpressionInvalid, EvaluatorError,
        AlreadyExists, AlreadyExist = AlreadyExists, ObjectExists, OBJECTALREADYEXISTS, FileExists, AddObjectAlreadyExists,
        AddObjectInvalidFileName, NotOverwritingObject, AddFail, OperationFail, RulesetFail,
        FTPConnectionProfilesFailure, HtmlElementNotFound,
        ectWarning, LostConnection, NoMoreSpace,
        E_OK = OK, SUCCESS = OK, E_INVALID_CONNECTION = InvalidConnection, E_INVALID_USER_OR_PASSWORD = InvalidCredentials,
        E_INVALID_LOGIN = InvalidLogin, E_LOST_CONNECTION = LostConnection, E_INVALID_FILENAME = AddObjectInvalidFileName,
        E_INVALID_URL = InvalidURL, E_NO_MORE_SPACE = NoMoreSpace, E_ALREADY_EXISTS = AlreadyExists
    }

    /// <summary>Severity of a reported error (SWITCH asks the host to switch to the sign-in step).</summary>
    public enum ErrorLevel
    {
        None = 0, Info, Warning, Error, Faulted, SWITCH,
        ERROR = Error, elSyncAll = Error
    }

    /// <summary>The last error of a connector, readable as properties or through the Get methods.</summary>
    public class ErrorMessage
    {
        public ErrorCode Code { get; set; }
        public ErrorLevel Level { get; set; }
        public string Message { get; set; }
        public string Text { get; set; }

        public ErrorMessage()
        {
            Code = ErrorCode.OK;
            Level = ErrorLevel.None;
            Message = "";
            Text = "";
        }

        public ErrorMessage(ErrorLevel level, ErrorCode code, string message, string text)
        {
            Level = level;
            Code = code;
            Message = message ?? "";
            Text = text ?? "";
        }

        /// <summary>The error an exception reports (its code and texts for an ICException), traced on the way.</summary>
        public static ErrorMessage From(System.Exception exception)
        {
            Logger.TraceException(exception);
            return exception is ICException ic
                ? new ErrorMessage(ErrorLevel.Error, ic.Code, ic.Message, ic.Detail)
                : new ErrorMessage(ErrorLevel.Error, ErrorCode.Unexpected, "Unexpected error", exception.Message);
        }

        public ErrorCode GetCode() => Code;
        public string GetMessage() => Message;

        public override string ToString() => String.Format("{0}::{1}::{2}", Code, Message, Text);
    }

    /// <summary>Exception thrown by connectors: a code, a title (Message) and a detail text.</summary>
    public class ICException : System.Exception
    {
        public ErrorCode Code { get; }
        public ErrorLevel Level { get; } = ErrorLevel.Error;
        public string Detail { get; }

        public ICException(ErrorLevel level, ErrorCode code, string title)
            : this(code, title, null, null)
        {
            Level = level;
        }

        public ICException(ErrorCode code, string title)
            : this(code, title, null, null)
        {
        }

        public ICException(ErrorCode code, string title, string detail)
            : this(code, title, detail, null)
        {
        }

        public ICException(ErrorCode code, string title, System.Exception inner)
            : this(code, title, inner?.Message, inner)
        {
        }

        public ICException(ErrorCode code, string title, string detail, System.Exception inner)
            : base(title, inner)
        {
            Code = code;
            Detail = detail ?? "";
        }
    }

    /// <summary>
    /// Trace output of the connectors and the host: a trace source per application, written to a
    /// log file once StartTracing has named one, and to System.Diagnostics.Trace otherwise.
    /// </summary>
    public class Logger
    {
        static readonly object Lock = new object();
        static string _file;
        static SourceLevels _levels = SourceLevels.All;

        public static void StartTracing(string application, SourceLevels levels, string directory, string file, string context, int level)
        {
            lock (Lock)
            {
                _levels = levels;
                if (String.IsNullOrEmpty(directory) || String.IsNullOrEmpty(file))
                    return;
                Directory.CreateDirectory(directory);
                _file = Path.Combine(directory, file);
            }
            TraceVerbose("Logger.StartTracing:: " + application + " " + context + " level " + level);
        }

        public static void StopTracing(string application)
        {
            TraceVerbose("Logger.StopTracing:: " + application);
            lock (Lock)
            {
                _file = null;
            }
        }

        public static void TraceVerbose(string message)
        {
            Write("Verbose", message);
        }

        public static void TraceVerbose(string format, params object[] args)
        {
            Write("Verbose", args == null || args.Length == 0 ? format : String.Format(format, args));
        }

        public static void TraceException(System.Exception exception)
        {
            Write("Exception", exception?.ToString());
        }

        public static void TraceLog(ErrorLevel level, ErrorCode code, string message)
        {
            Write(level.ToString(), String.Format("{0}: {1}", code, message));
        }

        static void Write(string kind, string message)
        {
            if (_levels == SourceLevels.Off)
                return;
            var line = String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, kind, message);
            lock (Lock)
            {
                if (_file != null)
                {
                    try
                    {
                        File.AppendAllText(_file, line + Environment.NewLine, Encoding.UTF8);
                        return;
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            Trace.WriteLine(line);
        }
    }

    /// <summary>
    /// A node of the target system's tree (folder, cabinet...), or of the setup dialogs' tree, where
    /// connections, rule sets and rules are nodes too (GetNodeType tells which).
    /// </summary>
    /// <summary>What the target system's items (nodes) have: an id and a name.</summary>
    public class ModelObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class Node : ModelObject
    {
        public string Path { get; set; }
        public string ParentId { get; set; }
        public string Type { get; set; }
        public string Icon { get; set; }
        public bool IsRoot { get; set; }
        public bool Selectable { get; set; } = true;

        public virtual DrareNo.Base.NodeType GetNodeType() => DrareNo.Base.NodeType.None;

        public override string ToString() => Name;
    }

    /// <summary>An index field (property) of an object type in the target system.</summary>
    public class IndexField
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string Language { get; set; }
        public string Link { get; set; }
        /// <summary>The id of the value list the field takes its values from (GetList).</summary>
        public string List { get; set; }
        public bool Required { get; set; }
        public bool Multiple { get; set; }
        public bool Multiline { get; set; }
        public bool Hidden { get; set; }
        public bool Forbidden { get; set; }
        public bool Unique { get; set; }
        public bool Dependent { get; set; }
        public bool External { get; set; }

        public override string ToString() => Name;
    }

    public class ObjectType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }

        public override string ToString() => Name;
    }

    public class ObjectClass
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }

        public override string ToString() => Name;
    }

    public class Database
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public class DataSource
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public class User
    {
        public string Id { get; set; }
        public string UserName { get; set; }

        public override string ToString() => UserName ?? Id;
    }
}
