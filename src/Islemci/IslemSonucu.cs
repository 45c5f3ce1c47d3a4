namespace TallaTia.Islemci
{
    /// <summary>
    /// Outcome of one request: the success flag and the message that the service or the error set.
    /// </summary>
    public class IslemSonucu
    {
        public bool Basarili { get; set; }
        public string Mesaj { get; set; }
    }

    /// <summary>
    /// Outcome of one request together with the data it returned.
    /// </summary>
    public class IslemSonucu<T> : IslemSonucu
    {
        public T Veri { get; set; }
    }
}
