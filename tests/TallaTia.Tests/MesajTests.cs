/*
 * Sends push messages through the authorised endpoints, then looks each one up in the list kept by
 * the receiving server, matching on the name the API returns in Mesaj. Both endpoints report a
 * missing device token as Basarili false with a non-empty Mesaj.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    /// <summary>
    /// Push messages through the Firebase SDK to the push stand-in that ./run.sh starts on port 5081.
    /// </summary>
    public class MesajTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public MesajTests(Api api)
        {
            _api = api;
        }

        private static async Task<JToken> Ulasan(string ad)
        {
            // A new HttpClient fetches the whole list on each call. Single throws, and so fails
            // the test, when no entry or more than one entry carries the name.
            var liste = JArray.Parse(await new HttpClient().GetStringAsync("http://127.0.0.1:5081/messages"));
            return liste.Single(m => (string)m["name"] == ad)["message"];
        }

        [Fact]
        public async Task Mesaj_gonderilir_tokensiz_mesaj_hata_doner()
        {
            var anonim = await _api.CreateClient().PostAsync("api/Mesaj/SendNotification", Api.Govde(new { Token = "cihaz-a", Title = "Baslik" }));
            Assert.Equal(HttpStatusCode.Unauthorized, anonim.StatusCode);
            var sonuc = await _api.Gonder("api/Mesaj/SendNotification", new
            {
                Token = "cihaz-a", Title = "Baslik", Body = "Govde", Data = new { siparis = "42" }
            });
            // On success Mesaj holds the sent message's name. It is also passed as the assertion
            // text, so a failure shows the server's error.
            Assert.True((bool)sonuc["Basarili"], (string)sonuc["Mesaj"]);
            var mesaj = await Ulasan((string)sonuc["Mesaj"]);
            Assert.Equal("cihaz-a", (string)mesaj["token"]);
            Assert.Equal("Baslik", (string)mesaj["notification"]["title"]);
            Assert.Equal("Govde", (string)mesaj["notification"]["body"]);
            Assert.Equal("42", (string)mesaj["data"]["siparis"]);

            sonuc = await _api.Gonder("api/Mesaj/SendNotification", new { Title = "Baslik" });
            Assert.False((bool)sonuc["Basarili"]);
            Assert.False(string.IsNullOrEmpty((string)sonuc["Mesaj"]));
        }

        [Fact]
        public async Task Bildirim_satiri_cihaza_gider()
        {
            var guid = Guid.NewGuid();
            // The clientToken query value becomes the device token; KIMDEN becomes the title,
            // MESAJ the body and GUID a data entry, as the asserts below check.
            var sonuc = await _api.Gonder("api/Notification/SendNotification?clientToken=cihaz-b", new { GUID = guid, KIMDEN = "Merkez", MESAJ = "Kasa kapandi" });
            Assert.True((bool)sonuc["Basarili"], (string)sonuc["Mesaj"]);
            var mesaj = await Ulasan((string)sonuc["Mesaj"]);
            Assert.Equal("cihaz-b", (string)mesaj["token"]);
            Assert.Equal("Merkez", (string)mesaj["notification"]["title"]);
            Assert.Equal("Kasa kapandi", (string)mesaj["notification"]["body"]);
            Assert.Equal(guid.ToString(), (string)mesaj["data"]["GUID"]);

            // There is no clientToken this time, so the error text must mention a token, compared
            // without regard to case.
            sonuc = await _api.Gonder("api/Notification/SendNotification", new { MESAJ = "x" });
            Assert.False((bool)sonuc["Basarili"]);
            Assert.Contains("token", (string)sonuc["Mesaj"], StringComparison.OrdinalIgnoreCase);
        }
    }
}
