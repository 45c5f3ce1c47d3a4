/*
 * Checks how licence refusals and a failing licence service reach the caller. The same refusal
 * text, naming the IMEI from the query, comes back with 200 from Login but with 400 from
 * CepRaporSave.
 */
using Microsoft.AspNetCore.Hosting;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    /// <summary>
    /// The licence calls through the SOAP client to the licence stand-in that ./run.sh starts on port
    /// 5082; the stand-in always refuses.
    /// </summary>
    public class LisansTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public LisansTests(Api api)
        {
            _api = api;
        }

        [Fact]
        public async Task Login_reddi_cihazi_adlandirir()
        {
            var cevap = await _api.CreateClient().GetAsync("api/kullanici/Lisans/Login?sifre=s&lisansKodu=L1&imei=IMEI-7");
            Assert.Equal(HttpStatusCode.OK, cevap.StatusCode);
            Assert.Contains("Lisans reddedildi: IMEI-7", await cevap.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task CepRaporSave_reddedilir_ve_ulasilamayan_servis_hata_verir()
        {
            var cevap = await _api.CreateClient().PostAsync("api/kullanici/Lisans/CepRaporSave?yetkili=Ali&firmaAdi=Firma&imei=IMEI-8", null);
            Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
            Assert.Contains("Lisans reddedildi: IMEI-8", await cevap.Content.ReadAsStringAsync());

            // WithWebHostBuilder gives a second host whose LisansServisAdresi points elsewhere;
            // _api keeps its own setting, so the other tests still reach the refusing service.
            var kapali = _api.WithWebHostBuilder(b => b.UseSetting("LisansServisAdresi", "http://127.0.0.1:9/WebLisansService.asmx"));
            cevap = await kapali.CreateClient().PostAsync("api/kullanici/Lisans/CepRaporSave?yetkili=Ali&firmaAdi=Firma&imei=IMEI-8", null);
            Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
            // Here the service call itself fails, and the 400 body must contain "Hata".
            Assert.Contains("Hata", await cevap.Content.ReadAsStringAsync());
        }
    }
}
