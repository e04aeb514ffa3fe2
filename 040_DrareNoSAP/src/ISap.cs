/*
 * Contract for an SAP back end: connect with a server and credentials, then upload a set of files
 * and fields, each step reporting success as a bool.
 */
namespace DrareNo.SAP
{
    using System.Collections.Generic;
    using Base;


    internal interface ISap
    {
        bool Connect(ConfigBase config, string server, string username, string password);
        bool Upload(ConfigBase config, Dictionary<string, string> files, Dictionary<string, string> fields);
    }
}
