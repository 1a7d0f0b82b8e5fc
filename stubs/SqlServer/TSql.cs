// Part of the SQL Server stand-in: runs the T-SQL that the program sends, statement by statement,
// in PostgreSQL. Each server and database pair is one PostgreSQL schema; variables, IF, TRY/CATCH,
// transactions and RAISERROR are carried out here, every other statement is translated and run.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

/// <summary>
/// Runs T-SQL through one PostgreSQL connection. Izvrsi parses a script and resets the per-script
/// state, and the Oznacivac visitor records token ranges to replace or extend. Naredba then walks
/// the statements and sends those it does not carry out itself through Sql, which rebuilds
/// PostgreSQL text from the tokens and those records. Each statement runs through Pokreni, which
/// undoes only that statement when it fails inside a transaction.
/// </summary>
class TSqlGreska : Exception
{
    public TSqlGreska(string poruka) : base(poruka) { }
}

class Varijabla
{
    public string Tip;
    public NpgsqlDbType DbTip;
    public object Vrijednost;
}

class Sesija : IDisposable
{
    // The schema's spelling of each name, for result columns (read once, when Program.Sema is set).
    static readonly Dictionary<string, string> pravopis = new TSql160Parser(true).GetTokenStream(new StringReader(Program.Sema), out _)
        .Where(t => t.TokenType == TSqlTokenType.Identifier).GroupBy(t => t.Text.ToLowerInvariant()).ToDictionary(g => g.Key, g => g.First().Text);
    readonly NpgsqlConnection pg;
    readonly string server;
    NpgsqlTransaction tx;
    public int Trancount;

    // The state of one batch.
    IList<TSqlParserToken> tokeni;
    Dictionary<int, (int kraj, Func<string> tekst)> zamjene;
    Dictionary<int, string> dodaci;
    Dictionary<string, Varijabla> varijable;
    Dictionary<string, string> parametri;
    List<NpgsqlParameter> pgParametri;
    Dictionary<string, string> batchPravopis;
    (string poruka, int klasa)? greska;

    public static string Sema(string server, string baza) =>
        "s_" + System.Text.RegularExpressions.Regex.Replace((server + "_" + baza).ToLowerInvariant(), "[^a-z0-9]", "_");

    public static void Pripremi(string server, string baza)
    {
        using var pg = new NpgsqlConnection(Program.PgVeza);
        pg.Open();
        new NpgsqlCommand(@"CREATE OR REPLACE FUNCTION public.tsql_plus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
DO $$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.tsql_plus); END IF; END$$;
CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT localtimestamp';
CREATE OR REPLACE FUNCTION public.year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
CREATE TABLE IF NOT EXISTS public.linked_servers(server text, name text, data_source text);", pg).ExecuteNonQuery();
        string sema = Sema(server, baza);
        if (new NpgsqlCommand("SELECT 1 FROM pg_namespace WHERE nspname = $1", pg) { Parameters = { new NpgsqlParameter { Value = sema } } }.ExecuteScalar() != null) return;
        new NpgsqlCommand("CREATE SCHEMA \"" + sema + "\"", pg).ExecuteNonQuery();
        using var s = new Sesija(server, baza);
        s.Izvrsi(Program.Sema, new Dictionary<string, string>(), r => { });
    }

    public Sesija(string server, string baza)
    {
        this.server = server;
        pg = new NpgsqlConnection(Program.PgVeza);
        pg.Open();
        new NpgsqlCommand("SET search_path TO \"" + Sema(server, baza) + "\", public", pg).ExecuteNonQuery();
    }

    public void Dispose() => pg.Dispose();

    public static string Poruka(Exception e) => e is PostgresException p ? p.MessageText : e.Message;

    public void Pocni()
    {
        if (Trancount++ == 0) tx = pg.BeginTransaction();
    }

    public void Potvrdi()
    {
        if (Trancount == 0) throw new TSqlGreska("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--Trancount == 0) { tx.Commit(); tx = null; }
    }

    public void Ponisti()
    {
        if (Trancount == 0) throw new TSqlGreska("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        Trancount = 0;
        tx.Rollback();
        tx = null;
    }

    public void Izvrsi(string sql, Dictionary<string, string> parametri, Action<Rezultat> izlaz)
    {
        var skripta = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out var greske);
        if (greske.Count > 0) throw new TSqlGreska("Incorrect syntax: " + greske[0].Message);
        tokeni = skripta.ScriptTokenStream;
        this.parametri = parametri;
        pgParametri = new List<NpgsqlParameter>();
        // Variables live for the whole script here, across GO separators, unlike SQL Server, where
        // each batch starts with none declared.
        varijable = new Dictionary<string, Varijabla>(StringComparer.OrdinalIgnoreCase);
        zamjene = new Dictionary<int, (int, Func<string>)>();
        dodaci = new Dictionary<int, string>();
        batchPravopis = new Dictionary<string, string>();
        foreach (var t in tokeni)
            if (t.TokenType == TSqlTokenType.Identifier || t.TokenType == TSqlTokenType.QuotedIdentifier)
                batchPravopis.TryAdd(Ime(t.Text).ToLowerInvariant(), Ime(t.Text));
        skripta.Accept(new Oznacivac(this));
        foreach (var batch in skripta.Batches)
            foreach (var st in batch.Statements) Naredba(st, izlaz);
    }

    static string Ime(string t) =>
        t.StartsWith("[") ? t.Substring(1, t.Length - 2).Replace("]]", "]") : t.StartsWith("\"") ? t.Substring(1, t.Length - 2) : t;

    static string Navod(string ime) => "\"" + ime.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    void Naredba(TSqlStatement st, Action<Rezultat> izlaz)
    {
        switch (st)
        {
            case DeclareVariableStatement d:
                foreach (var e in d.Declarations)
                {
                    var (tip, dbTip) = Tip(e.DataType);
                    var v = new Varijabla { Tip = tip, DbTip = dbTip };
                    varijable[e.VariableName.Value] = v;
                    if (e.Value != null) v.Vrijednost = Skalar("SELECT CAST((" + Sql(e.Value) + ") AS " + tip + ")");
                }
                break;
            case SetVariableStatement s:
                {
                    var v = Var(s.Variable.Name);
                    v.Vrijednost = Skalar("SELECT CAST((" + Sql(s.Expression) + ") AS " + v.Tip + ")");
                    break;
                }
            case SelectStatement s when s.QueryExpression is QuerySpecification q && q.SelectElements.Any(e => e is SelectSetVariable):
                {
                    var izrazi = q.SelectElements.Cast<SelectSetVariable>().ToList();
                    string upit = "SELECT " + string.Join(", ", izrazi.Select(e => "CAST((" + Sql(e.Expression) + ") AS " + Var(e.Variable.Name).Tip + ")"));
                    if (q.FromClause != null) upit += " " + Sql(q.FromClause.FirstTokenIndex, q.LastTokenIndex);
                    var r = Upit(upit);
                    if (r.Redovi.Count > 0)
                        for (int k = 0; k < izrazi.Count; k++) Var(izrazi[k].Variable.Name).Vrijednost = r.Redovi[^1][k];
                    break;
                }
            case SelectStatement s when s.Into == null:
                izlaz(Upit(Sql(s)));
                break;
            case UpdateStatement u when Spoj(u.UpdateSpecification) is (QualifiedJoin spoj, TableReference drugi, NamedTableReference cilj):
                {
                    var us = u.UpdateSpecification;
                    string upit = "UPDATE " + Sql(cilj.SchemaObject) + " AS " + Navod(cilj.Alias.Value) + " SET " + Sql(us.SetClauses[0].FirstTokenIndex, us.SetClauses[^1].LastTokenIndex)
                        + " FROM " + Sql(drugi) + " WHERE (" + Sql(spoj.SearchCondition) + ")";
                    if (us.WhereClause != null) upit += " AND (" + Sql(us.WhereClause.SearchCondition) + ")";
                    izlaz(new Rezultat { Broj = Nonquery(upit) });
                    break;
                }
            case IfStatement i:
                {
                    bool uslov = Convert.ToInt32(Skalar("SELECT CASE WHEN " + Sql(i.FirstTokenIndex + 1, i.Predicate.LastTokenIndex) + " THEN 1 ELSE 0 END")) == 1;
                    if (uslov) Naredba(i.ThenStatement, izlaz);
                    else if (i.ElseStatement != null) Naredba(i.ElseStatement, izlaz);
                    break;
                }
            case BeginEndBlockStatement b:
                foreach (var n in b.StatementList.Statements) Naredba(n, izlaz);
                break;
            case TryCatchStatement t:
                try
                {
                    foreach (var n in t.TryStatements.Statements) Naredba(n, izlaz);
                }
                catch (Exception e) when (e is PostgresException || e is TSqlGreska)
                {
                    greska = (Poruka(e), 16);
                    foreach (var n in t.CatchStatements.Statements) Naredba(n, izlaz);
                    greska = null;
                }
                break;
            case BeginTransactionStatement:
                Pocni();
                break;
            case CommitTransactionStatement:
                Potvrdi();
                break;
            case RollbackTransactionStatement:
                Ponisti();
                break;
            case RaiseErrorStatement r:
                // Only the message argument is used. Severity, state and format arguments are
                // ignored, so any severity jumps to CATCH, whereas SQL Server substitutes the
                // arguments and raises no error for severity 10 or below.
                throw new TSqlGreska(Convert.ToString(Skalar("SELECT CAST((" + Sql(r.FirstParameter) + ") AS text)")));
            case ExecuteStatement e when e.ExecuteSpecification.ExecutableEntity is ExecutableProcedureReference p
                && p.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value.Equals("sp_addlinkedserver", StringComparison.OrdinalIgnoreCase):
                {
                    string ime = Convert.ToString(Skalar("SELECT CAST((" + Sql(p.Parameters[0].ParameterValue) + ") AS text)"));
                    if (Povezan(ime))
                        throw new TSqlGreska("The server '" + ime + "' already exists.");
                    // Both the name and the data source are taken from the first argument, and the
                    // procedure's other arguments are ignored.
                    Nonquery("INSERT INTO public.linked_servers VALUES ('" + server + "', " + Param(ime, NpgsqlDbType.Text) + ", " + Param(ime, NpgsqlDbType.Text) + ")");
                    break;
                }
            default:
                izlaz(new Rezultat { Broj = Nonquery(Sql(st)) });
                break;
        }
    }

    static (QualifiedJoin, TableReference, NamedTableReference)? Spoj(UpdateSpecification us)
    {
        if (us.FromClause?.TableReferences.Count != 1 || !(us.FromClause.TableReferences[0] is QualifiedJoin j) || !(us.Target is NamedTableReference t)) return null;
        string ime = t.SchemaObject.BaseIdentifier.Value;
        if (j.SecondTableReference is NamedTableReference d && d.Alias != null && d.SchemaObject.BaseIdentifier.Value.Equals(ime, StringComparison.OrdinalIgnoreCase))
            return (j, j.FirstTableReference, d);
        if (j.FirstTableReference is NamedTableReference p && p.Alias != null && p.SchemaObject.BaseIdentifier.Value.Equals(ime, StringComparison.OrdinalIgnoreCase))
            return (j, j.SecondTableReference, p);
        return null;
    }

    Varijabla Var(string ime) =>
        varijable.TryGetValue(ime, out var v) ? v : throw new TSqlGreska("Must declare the scalar variable \"" + ime + "\".");

    static (string, NpgsqlDbType) Tip(DataTypeReference t)
    {
        var s = t as SqlDataTypeReference;
        var p = s?.Parameters.Select(x => x.Value).ToList() ?? new List<string>();
        switch (s?.SqlDataTypeOption)
        {
            case SqlDataTypeOption.Int: return ("integer", NpgsqlDbType.Integer);
            case SqlDataTypeOption.SmallInt:
            case SqlDataTypeOption.TinyInt:
            // bit is stored as smallint, so it keeps values such as 5, unlike SQL Server, where
            // any nonzero value converts to 1.
            case SqlDataTypeOption.Bit: return ("smallint", NpgsqlDbType.Smallint);
            case SqlDataTypeOption.BigInt: return ("bigint", NpgsqlDbType.Bigint);
            case SqlDataTypeOption.Decimal:
            case SqlDataTypeOption.Numeric: return (p.Count > 0 ? "numeric(" + string.Join(", ", p) + ")" : "numeric(18, 0)", NpgsqlDbType.Numeric);
            case SqlDataTypeOption.Money: return ("numeric(19, 4)", NpgsqlDbType.Numeric);
            case SqlDataTypeOption.Date: return ("date", NpgsqlDbType.Date);
            case SqlDataTypeOption.DateTime:
            case SqlDataTypeOption.DateTime2:
            case SqlDataTypeOption.SmallDateTime: return ("timestamp", NpgsqlDbType.Timestamp);
            case SqlDataTypeOption.Float: return ("double precision", NpgsqlDbType.Double);
            case SqlDataTypeOption.Real: return ("real", NpgsqlDbType.Real);
            default:
                // Every other type, char and nchar included, becomes varchar without blank
                // padding, and a type with no length becomes text. SQL Server pads char, and gives
                // varchar a length of 1 in declarations and 30 in CAST.
                return (p.Count == 0 || p[0].Equals("max", StringComparison.OrdinalIgnoreCase) ? "text" : "varchar(" + p[0] + ")", NpgsqlDbType.Varchar);
        }
    }

    string Param(object v, NpgsqlDbType tip)
    {
        var p = new NpgsqlParameter { Value = v ?? DBNull.Value };
        if (tip != NpgsqlDbType.Unknown || v != null) p.NpgsqlDbType = tip;
        pgParametri.Add(p);
        return "$" + pgParametri.Count;
    }

    string Sql(TSqlFragment f) => Sql(f.FirstTokenIndex, f.LastTokenIndex);

    string Sql(int od, int @do)
    {
        var sb = new StringBuilder();
        for (int i = od; i <= @do; i++)
        {
            if (zamjene.TryGetValue(i, out var z) && z.kraj <= @do)
            {
                sb.Append(z.tekst());
                i = z.kraj;
            }
            else
            {
                var t = tokeni[i];
                switch (t.TokenType)
                {
                    case TSqlTokenType.Identifier:
                    case TSqlTokenType.QuotedIdentifier: sb.Append(Navod(Ime(t.Text))); break;
                    case TSqlTokenType.UnicodeStringLiteral: sb.Append(t.Text.Substring(1)); break;
                    case TSqlTokenType.Semicolon: break;
                    case TSqlTokenType.SingleLineComment:
                    case TSqlTokenType.MultilineComment: sb.Append(' '); break;
                    default: sb.Append(t.Text); break;
                }
            }
            if (dodaci.TryGetValue(i, out var d)) sb.Append(d);
        }
        return sb.ToString();
    }

    NpgsqlCommand Komanda(string sql)
    {
        var k = new NpgsqlCommand(sql, pg, tx) { CommandTimeout = 0 };
        k.Parameters.AddRange(pgParametri.ToArray());
        pgParametri = new List<NpgsqlParameter>();
        return k;
    }

    bool Povezan(string ime)
    {
        using var k = new NpgsqlCommand("SELECT 1 FROM public.linked_servers WHERE server = $1 AND lower(name) = lower($2)", pg, tx);
        k.Parameters.Add(new NpgsqlParameter { Value = server });
        k.Parameters.Add(new NpgsqlParameter { Value = ime });
        return k.ExecuteScalar() != null;
    }

    /// <summary>Runs one statement; inside a transaction a failed statement is undone alone, as in SQL Server.</summary>
    T Pokreni<T>(string sql, Func<NpgsqlCommand, T> rad)
    {
        using var k = Komanda(sql);
        if (tx == null) return rad(k);
        tx.Save("naredba");
        try
        {
            return rad(k);
        }
        catch
        {
            tx.Rollback("naredba");
            throw;
        }
    }

    object Skalar(string sql)
    {
        var v = Pokreni(sql, k => k.ExecuteScalar());
        return v is DBNull ? null : v;
    }

    long Nonquery(string sql) => Math.Max(0, Pokreni(sql, k => k.ExecuteNonQuery()));

    Rezultat Upit(string sql) => Pokreni(sql, Citaj);

    Rezultat Citaj(NpgsqlCommand k)
    {
        using var c = k.ExecuteReader();
        var r = new Rezultat { Imena = new string[c.FieldCount], Tipovi = new Type[c.FieldCount] };
        for (int i = 0; i < c.FieldCount; i++)
        {
            string ime = c.GetName(i);
            r.Imena[i] = ime == "?column?" ? "" : batchPravopis != null && batchPravopis.TryGetValue(ime, out var b) ? b : pravopis.TryGetValue(ime, out var s) ? s : ime;
            r.Tipovi[i] = c.GetDataTypeName(i) == "date" ? typeof(DateOnly) : c.GetFieldType(i);
        }
        while (c.Read())
        {
            var red = new object[c.FieldCount];
            for (int i = 0; i < red.Length; i++)
                red[i] = c.IsDBNull(i) ? null : r.Tipovi[i] == typeof(DateOnly) ? c.GetFieldValue<DateOnly>(i) : c.GetValue(i);
            r.Redovi.Add(red);
        }
        return r;
    }

    /// <summary>The columns of a table, for SqlBulkCopy's metadata query.</summary>
    public Rezultat Tabela(string ime)
    {
        var stari = (tokeni, zamjene, dodaci, batchPravopis);
        batchPravopis = null;
        pgParametri = new List<NpgsqlParameter>();
        var skripta = (TSqlScript)new TSql160Parser(true).Parse(new StringReader("SELECT * FROM " + ime), out _);
        tokeni = skripta.ScriptTokenStream;
        zamjene = new Dictionary<int, (int, Func<string>)>();
        dodaci = new Dictionary<int, string>();
        skripta.Accept(new Oznacivac(this));
        var r = Upit(Sql(skripta) + " LIMIT 0");
        (tokeni, zamjene, dodaci, batchPravopis) = stari;
        return r;
    }

    /// <summary>The rows of a bulk load (insert bulk), inserted one by one.</summary>
    public void Upisi(string tabela, string[] kolone, List<object[]> redovi)
    {
        var skripta = (TSqlScript)new TSql160Parser(true).Parse(new StringReader("SELECT * FROM " + tabela), out _);
        var ime = ((NamedTableReference)((QuerySpecification)((SelectStatement)skripta.Batches[0].Statements[0]).QueryExpression).FromClause.TableReferences[0]).SchemaObject.BaseIdentifier.Value;
        foreach (var red in redovi)
        {
            pgParametri = red.Select(v => new NpgsqlParameter { Value = v }).ToList();
            Nonquery("INSERT INTO " + Navod(ime) + " (" + string.Join(", ", kolone.Select(Navod)) + ") VALUES (" + string.Join(", ", red.Select((v, i) => "$" + (i + 1))) + ")");
        }
    }

    /// <summary>Marks the parts of a batch that are not carried over token by token.</summary>
    class Oznacivac : TSqlFragmentVisitor
    {
        readonly Sesija s;
        public Oznacivac(Sesija s) { this.s = s; }

        void Zamijeni(TSqlFragment f, Func<string> tekst) => s.zamjene.TryAdd(f.FirstTokenIndex, (f.LastTokenIndex, tekst));

        public override void Visit(SchemaObjectName n)
        {
            var server = n.ServerIdentifier?.Value;
            var baza = n.DatabaseIdentifier?.Value;
            var sema = n.SchemaIdentifier?.Value;
            string tabela = n.BaseIdentifier.Value;
            if (server != null)
                Zamijeni(n, () =>
                {
                    if (!s.Povezan(server))
                        throw new TSqlGreska("Could not find server '" + server + "' in sys.servers. Verify that the correct server name was specified.");
                    return "\"" + Sema(server, baza ?? "baza") + "\"." + Navod(tabela);
                });
            else if (sema != null && sema.Equals("sys", StringComparison.OrdinalIgnoreCase) && tabela.Equals("servers", StringComparison.OrdinalIgnoreCase))
                Zamijeni(n, () => "(SELECT name, data_source FROM public.linked_servers WHERE server = '" + s.server + "') AS servers");
            else
                Zamijeni(n, () => Navod(tabela));
        }

        public override void Visit(SqlDataTypeReference t) => Zamijeni(t, () => Tip(t).Item1);

        /// <summary>
        /// ISNULL becomes coalesce, whose result type follows all its arguments, whereas SQL
        /// Server's ISNULL takes the type of its first argument.
        /// </summary>
        public override void Visit(FunctionCall f)
        {
            string ime = f.FunctionName.Value.ToUpperInvariant();
            // ERROR_SEVERITY always gives 16 and ERROR_STATE always gives 1 here, whatever error
            // was caught, unlike SQL Server, which reports the error's own values.
            if (ime == "ERROR_MESSAGE") Zamijeni(f, () => s.Param(s.greska?.poruka, NpgsqlDbType.Text));
            else if (ime == "ERROR_SEVERITY") Zamijeni(f, () => s.Param(s.greska?.klasa, NpgsqlDbType.Integer));
            else if (ime == "ERROR_STATE") Zamijeni(f, () => s.Param(1, NpgsqlDbType.Integer));
            else Zamijeni(f.FunctionName, () => ime == "ISNULL" ? "coalesce" : ime.ToLowerInvariant());
        }

        public override void Visit(CastCall c) => s.zamjene.TryAdd(c.FirstTokenIndex, (c.FirstTokenIndex, () => "CAST"));

        public override void Visit(GlobalVariableExpression g) => Zamijeni(g, () => s.Param(s.Trancount, NpgsqlDbType.Integer));

        public override void Visit(VariableReference v) => Zamijeni(v, () =>
            s.parametri.TryGetValue(v.Name, out var p) ? s.Param(p, NpgsqlDbType.Unknown) : s.Param(s.Var(v.Name).Vrijednost, s.Var(v.Name).DbTip));

        public override void Visit(QuerySpecification q)
        {
            // PERCENT and WITH TIES are ignored, so TOP 10 PERCENT yields at most 10 rows, unlike
            // SQL Server.
            if (q.TopRowFilter == null) return;
            Zamijeni(q.TopRowFilter, () => "");
            var n = q.TopRowFilter.Expression;
            s.dodaci[q.LastTokenIndex] = " LIMIT " + string.Concat(Enumerable.Range(n.FirstTokenIndex, n.LastTokenIndex - n.FirstTokenIndex + 1).Select(i => s.tokeni[i].Text));
        }

        public override void Visit(SelectStatement st)
        {
            if (st.Into != null && st.Into.BaseIdentifier.Value.StartsWith("#"))
                Zamijeni(st.Into, () => "TEMP " + Navod(st.Into.BaseIdentifier.Value));
        }
    }
}
