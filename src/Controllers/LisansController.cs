/*
 * Calls a remote SOAP service from two anonymous endpoints under api/kullanici/Lisans. Each
 * request builds a fresh WebLisansServiceSoapClient over a BasicHttpBinding, using the address in
 * the LisansServisAdresi setting. Login relays sifre and imei. CepRaporSave sends yetkili,
 * firmaAdi and imei and maps the service's text reply to a 200 or 400 response.
 */
using TallaTia.Entities;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace TallaTia.Controllers
{
    [Route("api/kullanici/[controller]")]
    [ApiController]
    public class LisansController : ControllerBase
    {
        private readonly UnitOfWork U;

        public LisansController(UnitOfWork u) => U = u;

        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        [HttpGet("Login")]
        public IActionResult Login(string sifre, string lisansKodu, string imei)
        {

            var binding = new System.ServiceModel.BasicHttpBinding();
            // The Uri is built before the try block, so a missing or malformed LisansServisAdresi
            // setting throws out of the action instead of becoming a BadRequest.
            var endpoint = new System.ServiceModel.EndpointAddress(new System.Uri(U.Config["LisansServisAdresi"]));
            try
            {

                var result = new ServiceReference1.WebLisansServiceSoapClient(binding, endpoint).CepLisansLoginAsync(sifre, imei);
                return Ok(result);
            }
            catch (System.Exception ex)
            {

                // A failure while creating the client or starting the call returns the exception
                // object itself as the 400 body.
                return BadRequest(ex);
            }
        }

        [AllowAnonymous]
        [HttpPost("CepRaporSave")]
        public IActionResult CepRaporSave(string yetkili, string firmaAdi ,string imei)
        {
            // The service password is fixed inside the method, and callers never supply it.
            var sifre= "<LISANS_SERVIS_SIFRESI>";
            var binding = new System.ServiceModel.BasicHttpBinding();
            var endpoint = new System.ServiceModel.EndpointAddress(new System.Uri(U.Config["LisansServisAdresi"]));         
            try
            {
                var result = new ServiceReference1.WebLisansServiceSoapClient(binding, endpoint).CepRaporSaveAsync(sifre,yetkili,firmaAdi,imei);
                try
                {
                    try
                    {
                        // Reading Result blocks until the SOAP reply arrives. The literal "OK"
                        // means success, and any other text is returned as the 400 body.
                        if (result.Result.Body.CepRaporSaveResult != "OK")
                        {
                            return BadRequest(result.Result.Body.CepRaporSaveResult);
                        }

                    }
                    catch (System.Exception)
                    {

                        return BadRequest(result.Result.Body.CepRaporSaveResult);
                    }
                    return Ok("OK");
                }
                catch (System.Exception ex)
                {

                    return BadRequest("İç Hata : " + ex.Message);
                }
            }
            catch (System.Exception ex)
            {

                return BadRequest("Hata Oluştu : " + ex.Message);
            }
        }
    }
}
