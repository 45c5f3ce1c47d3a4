using Dapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// The program creates the process-wide default Firebase app once, so test hosts start one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallaTia.Tests
{
    /// <summary>
    /// The program on a database of its own, loaded from src/Sql, with an admin user test/1234 and
    /// the stand-ins that ./run.sh starts.
    /// </summary>
    public class Api : WebApplicationFactory<Program>
    {
        private readonly string _db = "test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private HttpClient _yetkili;

        private const string Sunucu = "Server=127.0.0.1;Port=3306;User ID=tallatia;Password=tallatia";

        public string Baglanti => Sunucu + ";Database=" + _db;

        public Api()
        {
            var mysql = Process.Start(new ProcessStartInfo("mysql", "-h127.0.0.1 -utallatia -ptallatia") { RedirectStandardInput = true });
            mysql.StandardInput.WriteLine($"CREATE DATABASE {_db}; USE {_db};");
            var klasor = Path.Combine(AppContext.BaseDirectory, "../../../../../src/Sql");
            foreach (var dosya in Directory.GetFiles(klasor, "*.sql").OrderBy(d => d, StringComparer.Ordinal))
                mysql.StandardInput.WriteLine(File.ReadAllText(dosya));
            mysql.StandardInput.Close();
            mysql.WaitForExit();
            Assert.Equal(0, mysql.ExitCode);
            Sql("INSERT INTO USER_MAIN (USERCODE, PASSWORD, DESCRIPTION, ADMIN, AKTIF, GRUPADI) VALUES ('test', '1234', 'Test', 1, 1, 'YONETIM')");
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:TallaTia", Baglanti);
            builder.UseSetting("Firebase:Url", "http://127.0.0.1:5081");
            builder.UseSetting("LisansServisAdresi", "http://127.0.0.1:5082/WebLisansService.asmx");
        }

        public int Sql(string sql, object param = null)
        {
            using var conn = new MySqlConnection(Baglanti);
            return conn.Execute(sql, param);
        }

        public T Oku<T>(string sql, object param = null)
        {
            using var conn = new MySqlConnection(Baglanti);
            return conn.ExecuteScalar<T>(sql, param);
        }

        public static StringContent Govde(object veri) =>
            new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");

        public static async Task<JToken> Json(HttpResponseMessage cevap) =>
            JToken.Parse(await cevap.Content.ReadAsStringAsync());

        /// <summary>
        /// A client carrying the bearer token that sign-in gave the user test.
        /// </summary>
        public async Task<HttpClient> Yetkili()
        {
            if (_yetkili != null)
                return _yetkili;
            var client = CreateClient();
            var cevap = await client.PostAsync("api/kullanici/Giris", Govde(new { Kod = "test", Sifre = "1234" }));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)(await Json(cevap))["Token"]);
            return _yetkili = client;
        }

        /// <summary>
        /// GETs the url with the token and returns the data of a successful IslemSonucu.
        /// </summary>
        public async Task<JToken> Al(string url)
        {
            var sonuc = await Json(await (await Yetkili()).GetAsync(url));
            Assert.True((bool)sonuc["Basarili"], (string)sonuc["Mesaj"]);
            return sonuc["Veri"];
        }

        /// <summary>
        /// POSTs the body with the token and returns the whole IslemSonucu.
        /// </summary>
        public async Task<JToken> Gonder(string url, object govde = null)
        {
            var cevap = await (await Yetkili()).PostAsync(url, Govde(govde));
            Assert.Equal(HttpStatusCode.OK, cevap.StatusCode);
            return await Json(cevap);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            using var conn = new MySqlConnection(Sunucu);
            conn.Execute($"DROP DATABASE IF EXISTS {_db}");
        }
    }
}
