/*
 * Result shape for one Esnaf query, with identity, contact, image URL, address, tax, IBAN and
 * payment fields. It has only properties and no behaviour.
 */
using System;

namespace TallaTia.DTO
{
    public class EsnafSorguSonucu
    {
        public int Id { get; set; }

        public String EPosta { get; set; }

        public string YetkiliAdi { get; set; }

        public string Telefon { get; set; }

        public String CepTelefonu { get; set; }

        public String LogoUrl { get; set; }

        public String BannerUrl { get; set; }

        /// <summary>
        /// Aktif is a non-nullable Boolean, so it reads false unless it is set.
        /// </summary>
        public Boolean Aktif { get; set; }

        public String AdresTanim { get; set; }

        public String AcikAdres { get; set; }

        public String AdresTarifi { get; set; }

        public String Mahalle { get; set; }

        public String Semt { get; set; }

        public String Ilce { get; set; }

        public String Il { get; set; }

        public String Isim { get; set; }

        public String VergiNo { get; set; }

        public String VergiDairesi { get; set; }

        public String IbanNo { get; set; }

        /// <summary>
        /// These four Boolean flags likewise default to false when they are not assigned.
        /// </summary>
        public Boolean PaketServis { get; set; }

        public Boolean NakitOdeme { get; set; }

        public Boolean KrediOdeme { get; set; }

        public Boolean OnlineKrediKartiOdeme { get; set; }

        public String Aciklama { get; set; }

        /// <summary>
        /// MinimumSiparisTutari is a decimal and is 0 if it is left unset.
        /// </summary>
        public Decimal MinimumSiparisTutari { get; set; }
    }
}
