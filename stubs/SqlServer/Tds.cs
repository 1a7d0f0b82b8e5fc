// Stand-in for Microsoft SQL Server (no SQL Server runs here): the part of the TDS 7.4 protocol
// that System.Data.SqlClient uses, on 127.0.0.1:1433 (the store) and 127.0.0.2:1433 (the head
// office). Each statement is run by PostgreSQL through TSql.cs. Any login is accepted.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Listens on port 1433 at each address given after the first two arguments, or at the two default
/// ones, after calling Sesija.Pripremi for each address. Every accepted client gets its own
/// background thread running Tds.Radi. Radi joins packets into one message until the end-of-message
/// bit, picks a handler by packet type, and lets the handler build its reply in izlaz. It then
/// sends that reply split into 4096-byte packets. Statements, transactions and bulk rows go to the
/// connection's Sesija, which is opened at login. An insert bulk statement only records the table
/// and columns that the next bulk load message writes to.
/// </summary>
static class Program
{
    public static string PgVeza;
    public static string Sema;

    static void Main(string[] args)
    {
        PgVeza = args[0];
        Sema = File.ReadAllText(args[1]);
        var adrese = args.Length > 2 ? args.Skip(2).ToArray() : new[] { "127.0.0.1", "127.0.0.2" };
        foreach (var a in adrese) Sesija.Pripremi(a, "baza");
        foreach (var a in adrese)
        {
            var slusaj = new TcpListener(IPAddress.Parse(a), 1433);
            slusaj.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var klijent = slusaj.AcceptTcpClient();
                    new Thread(() => new Tds(klijent).Radi()) { IsBackground = true }.Start();
                }
            }).Start();
        }
        Console.WriteLine("SqlServer stand-in listening on " + string.Join(", ", adrese));
    }
}

/// <summary>One result of a statement: a row count, or columns with rows.</summary>
class Rezultat
{
    public string[] Imena;
    public Type[] Tipovi;
    public List<object[]> Redovi = new List<object[]>();
    public long Broj;
}

class Tds
{
    const int Velicina = 4096;
    readonly NetworkStream mreza;
    readonly string server;
    Sesija sesija;
    MemoryStream izlaz = new MemoryStream();
    string bulkTabela;
    string[] bulkKolone;

    public Tds(TcpClient klijent)
    {
        mreza = klijent.GetStream();
        server = ((IPEndPoint)klijent.Client.LocalEndPoint).Address.ToString();
    }

    public void Radi()
    {
        try
        {
            while (true)
            {
                var (tip, poruka) = Citaj();
                if (poruka == null) break;
                izlaz = new MemoryStream();
                switch (tip)
                {
                    case 0x12: Prelogin(); break;
                    case 0x10: Login(poruka); break;
                    case 0x01: Batch(poruka); break;
                    case 0x03: Rpc(poruka); break;
                    case 0x0E: Transakcija(poruka); break;
                    case 0x07: Bulk(poruka); break;
                    case 0x06: Done(0x20, 0, 0xFD); break;
                }
                Posalji();
            }
        }
        catch (IOException) { }
        finally { sesija?.Dispose(); mreza.Dispose(); }
    }

    (byte, byte[]) Citaj()
    {
        var sve = new MemoryStream();
        byte tip = 0;
        while (true)
        {
            var zaglavlje = new byte[8];
            if (!Procitaj(zaglavlje)) return (0, null);
            tip = zaglavlje[0];
            var tijelo = new byte[((zaglavlje[2] << 8) | zaglavlje[3]) - 8];
            if (!Procitaj(tijelo)) return (0, null);
            sve.Write(tijelo);
            if ((zaglavlje[1] & 1) != 0) return (tip, sve.ToArray());
        }
    }

    bool Procitaj(byte[] b)
    {
        int n = 0;
        while (n < b.Length)
        {
            int r = mreza.Read(b, n, b.Length - n);
            if (r == 0) return false;
            n += r;
        }
        return true;
    }

    void Posalji()
    {
        var podaci = izlaz.ToArray();
        int pos = 0, paket = 1;
        do
        {
            int n = Math.Min(Velicina - 8, podaci.Length - pos);
            var z = new byte[] { 4, (byte)(pos + n >= podaci.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)paket++, 0 };
            mreza.Write(z);
            mreza.Write(podaci, pos, n);
            pos += n;
        } while (pos < podaci.Length);
    }

    void B(params byte[] b) => izlaz.Write(b);
    void U16(int v) => B((byte)v, (byte)(v >> 8));
    void U32(long v) => B((byte)v, (byte)(v >> 8), (byte)(v >> 16), (byte)(v >> 24));
    void U64(long v) { U32(v); U32(v >> 32); }
    void BVar(string s) { B((byte)s.Length); B(Encoding.Unicode.GetBytes(s)); }
    void UsVar(string s) { U16(s.Length); B(Encoding.Unicode.GetBytes(s)); }

    void Prelogin()
    {
        B(0, 0, 16, 0, 6, 1, 0, 22, 0, 1, 2, 0, 23, 0, 1, 0xFF);
        B(16, 0, 0, 0, 0, 0, 2, 0);
    }

    void Login(byte[] p)
    {
        string baza = Encoding.Unicode.GetString(p, p[68] | (p[69] << 8), 2 * (p[70] | (p[71] << 8)));
        if (baza == "") baza = "baza";
        try
        {
            sesija = new Sesija(server, baza);
        }
        catch (Exception e)
        {
            Greska(e.Message, 4060);
            Done(2, 0, 0xFD);
            return;
        }
        EnvChange(1, baza, "master");
        // The packet size is fixed at 4096 whatever the client asks for, unlike SQL Server, which
        // agrees to the size requested in the login.
        EnvChange(4, Velicina.ToString(), Velicina.ToString());
        B(0xE3); U16(8); B(7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0);
        var ack = new MemoryStream();
        var staro = izlaz; izlaz = ack;
        B(1, 0x74, 0, 0, 4); BVar("Microsoft SQL Server"); B(16, 0, 0, 0);
        izlaz = staro;
        B(0xAD); U16((int)ack.Length); B(ack.ToArray());
        Done(0, 0, 0xFD);
    }

    void EnvChange(byte tip, string novo, string staro)
    {
        var t = Encoding.Unicode.GetBytes(novo);
        var s = Encoding.Unicode.GetBytes(staro);
        B(0xE3); U16(3 + t.Length + s.Length); B(tip, (byte)novo.Length); B(t); B((byte)staro.Length); B(s);
    }

    void EnvTransakcija(byte tip, bool pocetak)
    {
        B(0xE3); U16(11); B(tip);
        // Every transaction is given descriptor 1, unlike SQL Server, which gives each transaction
        // its own descriptor.
        if (pocetak) { B(8); U64(1); B(0); } else { B(0, 8); U64(1); }
    }

    void Done(int status, long broj, byte token)
    {
        B(token); U16(status); U16(0xC1); U64(broj);
    }

    void Greska(string poruka, int broj = 50000, int klasa = 16)
    {
        var m = new MemoryStream();
        var staro = izlaz; izlaz = m;
        U32(broj); B(1, (byte)klasa); UsVar(poruka); BVar(server); BVar(""); U32(1);
        izlaz = staro;
        B(0xAA); U16((int)m.Length); B(m.ToArray());
    }

    static int Preskoci(byte[] p) => (int)BitConverter.ToUInt32(p, 0);

    void Batch(byte[] p)
    {
        int pocetak = Preskoci(p);
        Izvrsi(Encoding.Unicode.GetString(p, pocetak, p.Length - pocetak), new Dictionary<string, string>(), 0xFD);
    }

    void Rpc(byte[] p)
    {
        int i = Preskoci(p);
        int ime = BitConverter.ToUInt16(p, i); i += 2;
        i += ime == 0xFFFF ? 2 : 2 * ime;
        i += 2;
        var vrijednosti = new List<(string, string)>();
        while (i < p.Length)
        {
            string naziv = Encoding.Unicode.GetString(p, i + 1, 2 * p[i]); i += 1 + 2 * p[i];
            i++;
            byte tip = p[i++];
            string v = null;
            if (tip == 0xE7 || tip == 0xEF)
            {
                int max = BitConverter.ToUInt16(p, i); i += 2 + 5;
                if (max == 0xFFFF)
                {
                    long ukupno = BitConverter.ToInt64(p, i); i += 8;
                    if (ukupno != -1)
                    {
                        var sb = new MemoryStream();
                        while (true)
                        {
                            int dio = BitConverter.ToInt32(p, i); i += 4;
                            if (dio == 0) break;
                            sb.Write(p, i, dio); i += dio;
                        }
                        v = Encoding.Unicode.GetString(sb.ToArray());
                    }
                }
                else
                {
                    int duzina = BitConverter.ToUInt16(p, i); i += 2;
                    if (duzina != 0xFFFF) { v = Encoding.Unicode.GetString(p, i, duzina); i += duzina; }
                }
            }
            else if (tip == 0x26)
            {
                i++;
                int d = p[i++];
                if (d > 0) { v = d == 8 ? BitConverter.ToInt64(p, i).ToString() : d == 2 ? BitConverter.ToInt16(p, i).ToString() : d == 1 ? p[i].ToString() : BitConverter.ToInt32(p, i).ToString(); i += d; }
            }
            else throw new NotSupportedException("RPC parameter type " + tip);
            vrijednosti.Add((naziv, v));
        }
        var parametri = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (n, v) in vrijednosti.Skip(2)) parametri[n] = v;
        // Only the sp_executesql form is run. The procedure name is ignored, the first parameter
        // is taken as the statement, the second is skipped and the rest are bound by name.
        // Parameters that are not nvarchar, varchar or intn throw. SQL Server would instead run
        // the named procedure with any parameter type.
        Izvrsi(vrijednosti[0].Item2, parametri, 0xFF);
        B(0x79); U32(0);
        Done(0, 0, 0xFE);
    }

    void Izvrsi(string sql, Dictionary<string, string> parametri, byte token)
    {
        var fmt = Regex.Match(sql, @"SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF", RegexOptions.IgnoreCase);
        if (fmt.Success)
        {
            Metapodaci(fmt.Groups[1].Value);
            return;
        }
        var bulk = Regex.Match(sql, @"^\s*insert\s+bulk\s+(\S+)\s*\((.*)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (bulk.Success)
        {
            bulkTabela = bulk.Groups[1].Value;
            bulkKolone = Regex.Matches(bulk.Groups[2].Value, @"\[((?:[^\]]|\]\])+)\]").Select(m => m.Groups[1].Value.Replace("]]", "]")).ToArray();
            Done(0, 0, 0xFD);
            return;
        }
        Odgovori(() =>
        {
            sesija.Izvrsi(sql, parametri, r => Posalji(r, token));
            Done(0, 0, 0xFD);
        });
    }

    /// <summary>Runs rad; a failure goes back to the client as an ERROR token and a failed DONE.</summary>
    void Odgovori(Action rad)
    {
        try
        {
            rad();
        }
        catch (Exception e)
        {
            // Any failure goes back as error 50000, class 16, whatever went wrong, unlike SQL
            // Server, which sends the number that belongs to each error.
            Greska(Sesija.Poruka(e));
            Done(2, 0, 0xFD);
        }
    }

    void Metapodaci(string tabela)
    {
        Odgovori(() =>
        {
            var trancount = new Rezultat { Imena = new[] { "" }, Tipovi = new[] { typeof(int) } };
            trancount.Redovi.Add(new object[] { sesija.Trancount });
            Posalji(trancount, 0xFD);
            var m = sesija.Tabela(tabela);
            Posalji(m, 0xFD);
            var k = new Rezultat { Imena = new[] { "colid", "name", "tds_collation", "collation_name" }, Tipovi = new[] { typeof(int), typeof(string), typeof(string), typeof(string) } };
            for (int i = 0; i < m.Imena.Length; i++) k.Redovi.Add(new object[] { i + 1, m.Imena[i], null, null });
            Posalji(k, 0xFD);
            Done(0, 0, 0xFD);
        });
    }

    void Transakcija(byte[] p)
    {
        int i = Preskoci(p);
        int zahtjev = BitConverter.ToUInt16(p, i);
        Odgovori(() =>
        {
            if (zahtjev == 5) { sesija.Pocni(); EnvTransakcija(8, true); }
            else if (zahtjev == 7) { sesija.Potvrdi(); EnvTransakcija(9, false); }
            else if (zahtjev == 8) { sesija.Ponisti(); EnvTransakcija(10, false); }
            Done(0, 0, 0xFD);
        });
    }

    void Posalji(Rezultat r, byte token)
    {
        if (r.Imena == null) { Done(0x11, r.Broj, token); return; }
        var skale = new int[r.Imena.Length];
        B(0x81); U16(r.Imena.Length);
        for (int k = 0; k < r.Imena.Length; k++)
        {
            U32(0); U16(0x09);
            var t = r.Tipovi[k];
            if (t == typeof(int)) B(0x26, 4);
            else if (t == typeof(short)) B(0x26, 2);
            else if (t == typeof(long)) B(0x26, 8);
            else if (t == typeof(bool)) B(0x68, 1);
            else if (t == typeof(double)) B(0x6D, 8);
            else if (t == typeof(float)) B(0x6D, 4);
            else if (t == typeof(decimal))
            {
                skale[k] = r.Redovi.Select(red => red[k] is decimal d ? d.Scale : 0).DefaultIfEmpty(2).Max();
                B(0x6A, 17, 38, (byte)skale[k]);
            }
            else if (t == typeof(DateOnly)) B(0x28);
            else if (t == typeof(DateTime)) B(0x6F, 8);
            else { B(0xE7); U16(8000); B(0x09, 0x04, 0xD0, 0x00, 0x34); }
            BVar(r.Imena[k]);
        }
        foreach (var red in r.Redovi)
        {
            B(0xD1);
            for (int k = 0; k < red.Length; k++) Vrijednost(r.Tipovi[k], red[k], skale[k]);
        }
        Done(0x11, r.Redovi.Count, token);
    }

    void Vrijednost(Type t, object v, int skala)
    {
        bool nul = v == null || v is DBNull;
        if (t == typeof(int)) { if (nul) B(0); else { B(4); U32(Convert.ToInt32(v)); } }
        else if (t == typeof(short)) { if (nul) B(0); else { B(2); U16(Convert.ToInt16(v)); } }
        else if (t == typeof(long)) { if (nul) B(0); else { B(8); U64(Convert.ToInt64(v)); } }
        else if (t == typeof(bool)) { if (nul) B(0); else B(1, (byte)((bool)v ? 1 : 0)); }
        else if (t == typeof(double)) { if (nul) B(0); else { B(8); B(BitConverter.GetBytes(Convert.ToDouble(v))); } }
        else if (t == typeof(float)) { if (nul) B(0); else { B(4); B(BitConverter.GetBytes(Convert.ToSingle(v))); } }
        else if (t == typeof(decimal))
        {
            if (nul) { B(0); return; }
            decimal d = Math.Round((decimal)v, skala);
            var cijeli = new System.Numerics.BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, skala));
            var bajti = cijeli.ToByteArray();
            B(17, (byte)(d < 0 ? 0 : 1));
            var polje = new byte[16];
            Array.Copy(bajti, polje, Math.Min(16, bajti.Length));
            B(polje);
        }
        else if (t == typeof(DateOnly))
        {
            if (nul) { B(0); return; }
            int dani = ((DateOnly)v).DayNumber;
            B(3, (byte)dani, (byte)(dani >> 8), (byte)(dani >> 16));
        }
        else if (t == typeof(DateTime))
        {
            if (nul) { B(0); return; }
            var dt = (DateTime)v;
            B(8); U32((dt.Date - new DateTime(1900, 1, 1)).Days); U32((long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
        }
        else
        {
            if (nul) { U16(0xFFFF); return; }
            var s = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            // Longer values are cut to 8000 bytes, and every other column type is declared as
            // nvarchar(8000). SQL Server instead returns nvarchar(max) values whole.
            if (s.Length > 8000) Array.Resize(ref s, 8000);
            U16(s.Length); B(s);
        }
    }

    void Bulk(byte[] p)
    {
        int i = 0;
        var tipovi = new List<(byte tip, int duzina, int skala)>();
        var redovi = new List<object[]>();
        while (i < p.Length)
        {
            byte token = p[i++];
            if (token == 0x81)
            {
                int n = BitConverter.ToUInt16(p, i); i += 2;
                for (int k = 0; k < n; k++)
                {
                    i += 6;
                    byte tip = p[i++];
                    int duzina = 0, skala = 0;
                    if (tip == 0x6A || tip == 0x6C) { duzina = p[i]; skala = p[i + 2]; i += 3; }
                    else if (tip == 0xE7 || tip == 0xEF || tip == 0xA7 || tip == 0xAF) { duzina = BitConverter.ToUInt16(p, i); i += 7; }
                    else if (tip != 0x28) duzina = p[i++];
                    tipovi.Add((tip, duzina, skala));
                    i += 1 + 2 * p[i];
                }
            }
            else if (token == 0xD1)
            {
                var red = new object[tipovi.Count];
                for (int k = 0; k < tipovi.Count; k++) red[k] = Procitaj(p, ref i, tipovi[k]);
                redovi.Add(red);
            }
            else break;
        }
        Odgovori(() =>
        {
            sesija.Upisi(bulkTabela, bulkKolone, redovi);
            Done(0x10, redovi.Count, 0xFD);
        });
    }

    static object Procitaj(byte[] p, ref int i, (byte tip, int duzina, int skala) t)
    {
        if (t.tip == 0xE7 || t.tip == 0xEF || t.tip == 0xA7 || t.tip == 0xAF)
        {
            int d = BitConverter.ToUInt16(p, i); i += 2;
            if (d == 0xFFFF) return DBNull.Value;
            var s = t.tip >= 0xE7 ? Encoding.Unicode.GetString(p, i, d) : Encoding.Latin1.GetString(p, i, d);
            i += d;
            return s;
        }
        int n = p[i++];
        if (n == 0) return DBNull.Value;
        object v;
        switch (t.tip)
        {
            case 0x26: v = n == 1 ? p[i] : n == 2 ? BitConverter.ToInt16(p, i) : n == 4 ? BitConverter.ToInt32(p, i) : (object)BitConverter.ToInt64(p, i); break;
            case 0x68: v = p[i] != 0; break;
            case 0x6D: v = n == 4 ? BitConverter.ToSingle(p, i) : (object)BitConverter.ToDouble(p, i); break;
            case 0x28: v = DateOnly.FromDayNumber(p[i] | (p[i + 1] << 8) | (p[i + 2] << 16)); break;
            case 0x6F:
                v = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(p, i)).AddMilliseconds(BitConverter.ToUInt32(p, i + 4) / 0.3);
                break;
            case 0x6A:
            case 0x6C:
                var broj = new System.Numerics.BigInteger(p.AsSpan(i + 1, n - 1), isUnsigned: true);
                decimal d = (decimal)broj / (decimal)Math.Pow(10, t.skala);
                v = p[i] == 0 ? -d : d;
                break;
            default: throw new NotSupportedException("bulk type " + t.tip);
        }
        i += n;
        return v;
    }
}
