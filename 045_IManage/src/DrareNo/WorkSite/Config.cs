/*
 * Holds the WorkSite settings: rules with name, path, object type and class, overwrite mode,
 * location and two search attribute pairs, plus rule sets of those rules and connections with
 * server credentials. The base classes read and write every setting by label through the
 * GetAttribute/SetAttribute pairs, whose labels match the ConnectionAttrs and RuleAttrs lists
 * handed to the base constructor. Each connection setting is also forwarded to a Wrapper target.
 * The password is kept decrypted in memory but returned encrypted. A software key check derives an
 * expected key from a hardware key.
 */
using DrareNo.Base;using System.Collections.Generic;
namespace DrareNo.WorkSite {internal class Config:ConfigBase{public class Rule:RuleBase {
internal string Name{get;set;}
internal string Description{get;set;}
internal string ObjectClass{get;set;}
internal string ObjectType{get;set;}
internal OverWrite Overwrite{get;set;}
internal string Path{get;set;}
internal string DisplayPath{get;set;}
internal string Location{get;set;}
internal List<Attribute>Searchfor{get;}
public Rule(ConfigBase config):base(config) {
ObjectType="";
ObjectClass="";
// The literal "name" acts as the unset marker: GetAttribute reports it as null, and SetAttribute
// restores it for null or empty input.
Name="name";
Description="";
Path="";
DisplayPath="";
Location="path";
Overwrite=OverWrite.Never;
// Exactly two entries are created because the attribute1/value1 and attribute2/value2 labels index
// positions 0 and 1 directly.
Searchfor=new List<Attribute>{new Attribute(),new Attribute()};
}
public Rule(Rule rule)
:base(rule)
{ObjectType=rule.ObjectType;
ObjectClass=rule.ObjectClass;
Name=rule.Name;
Description=rule.Description;
Path=rule.Path;
DisplayPath=rule.DisplayPath;
Location=rule.Location;
Overwrite=rule.Overwrite;
// Each pair is copied into a new Attribute, so editing the copy's search pairs leaves the source
// rule unchanged.
Searchfor=rule.Searchfor.ConvertAll(a=>new Attribute{Name=a.Name,Value=a.Value});
}
protected override string GetAttribute(string label) {
if (label.Equals("name",System.StringComparison.InvariantCultureIgnoreCase))return Name!="name"?Name:null;
else if (label.Equals("path",System.StringComparison.InvariantCultureIgnoreCase))return Path;
else if (label.Equals("type",System.StringComparison.InvariantCultureIgnoreCase))return ObjectType;
else if (label.Equals("overwrite",System.StringComparison.InvariantCultureIgnoreCase))return((int)Overwrite).ToString();
else if (label.Equals("class",System.StringComparison.InvariantCultureIgnoreCase))return ObjectClass;
else if (label.Equals("description",System.StringComparison.InvariantCultureIgnoreCase))return Description;
else if (label.Equals("location",System.StringComparison.InvariantCultureIgnoreCase))return Location;
else if (label.Equals("attribute1",System.StringComparison.InvariantCultureIgnoreCase))return Searchfor[0].Name;
else if (label.Equals("value1",System.StringComparison.InvariantCultureIgnoreCase))return Searchfor[0].Value;
else if (label.Equals("attribute2",System.StringComparison.InvariantCultureIgnoreCase))return Searchfor[1].Name;
else if (label.Equals("value2",System.StringComparison.InvariantCultureIgnoreCase))return Searchfor[1].Value;
else return null; }
public override void SetAttribute(string label, string value) {
if (label.Equals("name",System.StringComparison.InvariantCultureIgnoreCase))Name=string.IsNullOrEmpty(value)?"name":value;
else if (label.Equals("path",System.StringComparison.InvariantCultureIgnoreCase))Path=value;
else if(label.Equals("type",System.StringComparison.InvariantCultureIgnoreCase))ObjectType=string.IsNullOrEmpty(value)?"Document":value;
else if (label.Equals("overwrite",System.StringComparison.InvariantCultureIgnoreCase)&&value!=null) { if (value.Equals("0"))Overwrite=OverWrite.Never;
else if(value.Equals("1"))Overwrite=OverWrite.Always;
else if(value.Equals("2"))Overwrite=OverWrite.Newer;
else if(value.Equals("3"))Overwrite=OverWrite.Older;
else if(value.Equals("4"))Overwrite=OverWrite.Larger;
else if(value.Equals("5"))Overwrite=OverWrite.Smaller;
}
else if(label.Equals("class",System.StringComparison.InvariantCultureIgnoreCase))ObjectClass=value;
else if(label.Equals("description",System.StringComparison.InvariantCultureIgnoreCase))Description=value;
else if(label.Equals("location",System.StringComparison.InvariantCultureIgnoreCase))Location=value;
else if(label.Equals("attribute1",System.StringComparison.InvariantCultureIgnoreCase))Searchfor[0].Name=value;
else if(label.Equals("value1",System.StringComparison.InvariantCultureIgnoreCase))Searchfor[0].Value=value;
else if(label.Equals("attribute2",System.StringComparison.InvariantCultureIgnoreCase))Searchfor[1].Name=value;
else if(label.Equals("value2",System.StringComparison.InvariantCultureIgnoreCase))Searchfor[1].Value=value; } }
/// <summary>
/// Passes the connection and rule label lists to the base; they match the labels handled by the two
/// GetAttribute/SetAttribute pairs.
/// </summary>
public Config():base("WorkSite","iManage Work",ConnectionAttrs,RuleAttrs) { }
protected override ConnectionBase CreateConnection(ConfigBase config) {return new Connection((Config)config);}
private static readonly List<string>ConnectionAttrs=new List<string>{"server","database","username","password"};
private static readonly List<string>RuleAttrs=new List<string>{"name","path","type","class","overwrite","description","location","attribute1","value1","attribute2","value2"};
public class RuleSet:RuleSetBase {
internal Wrapper.Context Context;
public RuleSet(ConfigBase config):base(config) {Context=new Wrapper.Context();}
/// <summary>
/// The copy gets a fresh Context rather than sharing the source's.
/// </summary>
public RuleSet(RuleSet ruleSet):base(ruleSet) {Context=new Wrapper.Context();}
public override RuleBase CreateRule() {return new Rule(Config);}
protected override RuleBase CopyRule(RuleBase rule) {return new Rule((Rule)rule);}
/// <summary>
/// Returns the rule's own Path, or else that of the nearest earlier rule with a non-empty Path.
/// Example: for rules A (Path "x"), B (""), C (""), asking for C finds index 2, walks back to A and
/// returns "x". The rule is matched by reference; if it is not in Rules, or no non-empty Path is
/// found, the result is "".
/// </summary>
public string GetReferenceItemPath(Rule rule) {
try {
string path="";
int i=0;
bool bFound=false;
foreach (Rule tmpRule in Rules) {
if(object.ReferenceEquals(tmpRule,rule)) {
bFound=true;
break;
}
i++;
} // foreach
if(bFound) {
for(int j=i;j>=0;j--) {
if(!string.IsNullOrEmpty(((Rule)Rules[j]).Path)) {
path=((Rule)Rules[j]).Path;
break;
}
}
}
return path;
} // try
catch(System.Exception exc) {
Logger.TraceException(exc);
throw;
} } }
public class Connection:ConnectionBase {
internal string Server{get;set;}
internal string Username{get;set;}
internal string Password{get;set;}
internal string Database{get;set;}
public Connection(Config config):base(config) {
Server="";
Username="";
Password="";
Database="";
// Each connection, including a copy, builds its own Wrapper target from the config.
Target=new Wrapper(config); }
public Connection(Config config,Connection connection):base(connection) {
Server=connection.Server;
Username=connection.Username;
Password=connection.Password;
Database=connection.Database;
Target=new Wrapper(config); }
public override RuleSetBase CreateRuleSet() {return new RuleSet(Config);}
protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet) {return new Config.RuleSet((RuleSet)ruleSet);}
protected override string GetAttribute(string label) {
if(label.Equals("server",System.StringComparison.InvariantCultureIgnoreCase))return Server;
else if(label.Equals("database",System.StringComparison.InvariantCultureIgnoreCase))return Database;
else if(label.Equals("username",System.StringComparison.InvariantCultureIgnoreCase))return Username;
else if(label.Equals("password",System.StringComparison.InvariantCultureIgnoreCase))return Crypto.Encrypt(Password);
else return null; }
public override void SetAttribute(string label, string value) {
if(label.Equals("server",System.StringComparison.InvariantCultureIgnoreCase))Server=value;
else if(label.Equals("database",System.StringComparison.InvariantCultureIgnoreCase))Database=value;
else if(label.Equals("username",System.StringComparison.InvariantCultureIgnoreCase))Username=value;
else if(label.Equals("password",System.StringComparison.InvariantCultureIgnoreCase)){if(value!=null)Password=value=Crypto.Decrypt(value);}
// Runs for every label, including unknown ones, so the target receives each setting.
Target.SetParameter(label,value); } }
public class Attribute {
public string Name="";
public string Value="";
public Attribute() { } }
public override bool CheckSoftwareKey(string key) {
// The expected key starts from the hardware key plus fixed offsets; odd and even sums get
// different adjustments before going through Lrotl with 4 and Lrotr with 2.
uint value= GetHardwareKey() + 96+0x00021039;
uint key1=((value%2)!=0)?Lrotl(value+5,4):Lrotl(value,4);
uint key2=((value%2)!=0)?Lrotr(value,2):Lrotr(value-10,2);
// The two parts are formatted as zero-padded lowercase hex, 16 characters in total, and compared
// with the given key ignoring case.
string testKey=string.Format("{0:x8}{1:x8}",key1,key2);
return string.Compare(testKey,key,System.StringComparison.OrdinalIgnoreCase)==0; } }
}
