/*
 * Carries one typed server reply to a callback: Data only on HTTP 200, raw Content in every case,
 * and Success set from the status code.
 */
namespace FenmeVia.Core.Server
{
    public class ServerApiResponseResult<T>
    {
        public T Data { get; set; }

        public string Content { get; set; }
        
        public bool Success { get; set; }
        
        public string Error { get; set; }
        
        public string StatusCode { get; set; }
    }
}
