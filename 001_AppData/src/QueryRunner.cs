/*
 * Opens or creates a data store for a target path, then brings a stored integer up to MaxAttempts
 * and hands the prepared QueryRunner2 back. Prepare drives the flow, using ReadRows to read the
 * stored number and Configure and Execute to write it, and calls the virtual Process and
 * ProcessBatch hooks at set points. The table and column names and the create command are static,
 * so every instance shares them.
 */
using System;
using App.Core; using IValue = App.Core.TextValue; using IScalarSource = App.Core.PathInfo; using DbContext = App.Data.DbConnector;
namespace App.Data
{
public class QueryRunner
{
private string connectionString;
private DbConnector connector;
private static string tableName;
private static string columnName;
/// <summary>
/// Built in the static constructor from tableName and columnName; Prepare runs it on every call.
/// </summary>
private static readonly IValue createTableText;
public DbContext Connection;
public IValue Target;
public int MaxAttempts;
/// <summary>
/// Passed as the first argument to every log call in Prepare.
/// </summary>
private readonly IValue logTag = DataReaderWrapper.WrapString<string>(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 4, 1732449170), 1008, 927);
public QueryRunner(DbContext connection, IValue target, QueryRunner2.TextHelpers helpers, int maxAttempts)
{
Connection = connection;
Target = target;
MaxAttempts = maxAttempts;
}
/// <summary>
/// Hook that does nothing here; Prepare calls it only when it has just created the store, before
/// running createTableText.
/// </summary>
public virtual void Process(QueryRunner2 runner)
{
}
/// <summary>
/// Hook that does nothing here; Prepare calls it with the old and new numbers only for a store that
/// already existed and only when the number rises.
/// </summary>
public virtual void ProcessBatch(QueryRunner2 runner, int currentVersion, int targetVersion)
{
}
public QueryRunner2 Prepare()
{
string path = Utility.ToStringValue<IValue>(DataReaderWrapper.Combine<IValue, string>(QueryRunner2.TextHelpers.AddValues<IValue, IValue>(Driver.g, Target, 707, 648), QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 4, 1732449153), 163, 186), 977, 935);
bool created = false;
IScalarSource file = new IScalarSource(Utility.Concat3<string, string, string>(Driver.d, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732449164), path, 33, 30));
DbConnector.Trace(file);
// When this check fails, the store is initialized and created is set, which later selects Process
// instead of ProcessBatch.
if (!QueryRunner2.CheckFlag<IScalarSource>(file, '\u001D', 123))
{
created = true;
DbConnector.Initialize(QueryRunner2.TextHelpers.StringDecoder.GetText<IScalarSource>(file, 'y', 25));
}
connectionString = DbConnector.BuildQueryText(DataReaderWrapper.WrapString<string>(path, 427, 452));
QueryRunner2 runner = new QueryRunner2(DataReaderWrapper.WrapString<string>(connectionString, 561, 606));
QueryRunner2.TextHelpers.StringDecoder.SendPair<IValue, IValue>(logTag, DataReaderWrapper.WrapString<string>(QueryRunner2.ConcatStrings<string, string>(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 6, 1732449165), created.ToString(), 724, 763), 515, 620), 'ɾ', 'ɮ');
if (created)
{
QueryRunner2.TextHelpers.StringDecoder.SendPair<IValue, IValue>(logTag, DataReaderWrapper.WrapString<string>(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732449213), 916, 1019), '̧', '̷');
Process(runner);
QueryRunner2.TextHelpers.StringDecoder.SendPair<IValue, IValue>(logTag, QueryRunner2.Combine<string, IValue>(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 6, 1732449188), createTableText, 'ǈ', 440), 'ź', 'Ū');
}
// Runs on every Prepare, after Process on a new store, so it comes before the stored number is
// read.
runner.ExecuteNonQuery(createTableText);
int currentVersion = ReadRows(runner);
int targetVersion = MaxAttempts;
QueryRunner2.TextHelpers.StringDecoder.SendPair<IValue, IValue>(logTag, DataReaderWrapper.WrapString<string>(QueryRunner2.TextHelpers.JoinObjects(new object[]{QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 0, 1732449241), currentVersion, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 7, 1732449264), targetVersion}, 'h', 61), 1016, 919), 'ű', 'š');
// Example: stored 2 and MaxAttempts 5 runs Execute with 5, then ProcessBatch(2, 5) for an existing
// store; equal values change nothing.
if (targetVersion > currentVersion)
{
// ReadRows gives -1 when no row came back, so only then does Configure run before Execute.
if (currentVersion < 0)
{
Configure(runner, targetVersion);
}
Execute(runner, targetVersion);
if (!created)
{
Driver.p(logTag, (IValue)string.Concat(new object[]{QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732449248), currentVersion, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 0, 1732449030), targetVersion}));
ProcessBatch(runner, currentVersion, targetVersion);
}
}
else if (targetVersion < currentVersion)
{
// The runner is not returned on this path, so it is disconnected before throwing.
runner.Disconnect();
throw new Exception(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 5, 1732449028));
}
return runner;
}
/// <summary>
/// Keeps the column-0 integer of the last row read, so rows holding 3 then 4 give 4; no rows give
/// -1. The lock keeps calls on one instance apart.
/// </summary>
public int ReadRows(QueryRunner2 runner)
{
lock (this)
{
int version = -1;
IValue query = DataReaderWrapper.WrapString<string>(QueryRunner2.JoinStrings(new string[] { QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 0, 1732449083), columnName, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 0, 1732449057), tableName, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 7, 1732449105) }, 887, 790), 924, 1011);
ResultSet rows = runner.ExecuteForEach<ResultSet>(query, null);
rows.Reset();
while (!rows.IsPastEnd())
{
version = rows.GetInt32(0);
rows.MoveNext();
}
// Closes the result set only if reading is not already done.
if (rows != null && !rows.IsReaderDone())
{
rows.Close();
}
return version;
}
}
/// <summary>
/// Pairs columnName with the version through Dispatch, then hands the pair to RunWithParameters for
/// tableName and returns its result.
/// </summary>
public int Execute(QueryRunner2 runner, int version)
{
lock (this)
{
int result = -1;
IRecordSink values = new IRecordSink();
QueryRunner2.Dispatch<IRecordSink, IValue>(values, DataReaderWrapper.WrapString<string>(columnName, 921, 1014), version, 'Ƚ', 587);
try
{
result = runner.RunWithParameters(DataReaderWrapper.WrapString<string>(tableName, 325, 298), values, null, null);
}
catch (Exception)
{
// Prepare must not run the upgrade steps over a version that was not stored.
throw;
}
return result;
}
}
/// <summary>
/// Always returns -1, whatever ExecuteNonQuery does with the command built from tableName and
/// version.
/// </summary>
public int Configure(QueryRunner2 runner, int version)
{
int result = -1;
IValue command = DataReaderWrapper.WrapString<string>(QueryRunner2.TextHelpers.JoinObjects(new object[] { QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732449104), tableName, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732449088), version, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 0, 1732449140) }, '̤', 881), 187, 212);
runner.ExecuteNonQuery(command);
return result;
}
/// <summary>
/// tableName and columnName are set before createTableText because that text is built from both.
/// </summary>
static QueryRunner()
{
tableName = QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 8, 1732449140);
columnName = QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 6, 1732449127);
createTableText = (IValue)QueryRunner2.JoinStrings(new string[] { QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 3, 1732448916), tableName, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 5, 1732448908), columnName, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 7, 1732448949) }, 122, 27);
}
}
}
