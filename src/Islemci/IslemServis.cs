/*
 * Builds the reply for one service call. A new result starts successful and is kept in _sonuc,
 * then the delegate runs and its value goes into Veri. A thrown exception flips the flag and
 * replaces the message with the exception's. Because _sonuc is set before the delegate runs,
 * Basarili and Hata calls made during it land on that same result.
 */
using System;
using System.Threading.Tasks;

namespace TallaTia.Islemci
{
    /// <summary>
    /// Runs a service call for one request and wraps what it returns; an exception becomes a failed
    /// result carrying its message. ServisTemel.Basarili and Hata write into the result being built.
    /// </summary>
    public class IslemServis
    {
        /// <summary>
        /// Holds only the result of the most recent IslemYap; Basarili or Hata called before any
        /// IslemYap finds it null and throws.
        /// </summary>
        private IslemSonucu _sonuc;

        /// <summary>
        /// Sets only the message; the flag stays as Baslat or Hata left it.
        /// </summary>
        public void Basarili(string mesaj)
        {
            _sonuc.Mesaj = mesaj;
        }

        public void Hata(string mesaj)
        {
            _sonuc.Basarili = false;
            _sonuc.Mesaj = mesaj;
        }

        private TSonuc Baslat<TSonuc>() where TSonuc : IslemSonucu, new()
        {
            var sonuc = new TSonuc { Basarili = true };
            _sonuc = sonuc;
            return sonuc;
        }

        /// <summary>
        /// Runs after any Basarili or Hata made inside the delegate, so the exception message
        /// replaces theirs.
        /// </summary>
        private static void HataYaz(IslemSonucu sonuc, Exception ex)
        {
            sonuc.Basarili = false;
            sonuc.Mesaj = ex.Message;
        }

        public async Task<IslemSonucu<T>> IslemYap<T>(Func<Task<T>> func)
        {
            var sonuc = Baslat<IslemSonucu<T>>();
            try { sonuc.Veri = await func(); }
            catch (Exception ex) { HataYaz(sonuc, ex); }
            return sonuc;
        }

        public async Task<IslemSonucu> IslemYap(Func<Task> func)
        {
            var sonuc = Baslat<IslemSonucu>();
            try { await func(); }
            catch (Exception ex) { HataYaz(sonuc, ex); }
            return sonuc;
        }

        public IslemSonucu<T> IslemYap<T>(Func<T> func)
        {
            var sonuc = Baslat<IslemSonucu<T>>();
            try { sonuc.Veri = func(); }
            catch (Exception ex) { HataYaz(sonuc, ex); }
            return sonuc;
        }

        public IslemSonucu IslemYap(Action func)
        {
            var sonuc = Baslat<IslemSonucu>();
            try { func(); }
            catch (Exception ex) { HataYaz(sonuc, ex); }
            return sonuc;
        }
    }
}
