/*
 * Reads and writes exam score records as JSON over HTTP, against a server whose address comes from
 * a settings host and a global port. Both methods block on the async call and swallow any
 * exception, returning an empty array or false.
 */
using Wellazo.Dratetra.Exams.Communications.Models;
using Wellazo.Dratetra.Exams.Clients.Properties;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Wellazo.Dratetra.Exams.Clients.Communications
{
    public class WebApiCommu
    {
        /// <summary>
        /// Rebuilt on every read, so a changed host setting or port applies to the next call.
        /// </summary>
        public string BaseUrl => $"http://{Settings.Default.SeverHost}:{Wellazo.Exams.Dratetra.GlobalVar.Instance<ClientGlobalVar>().FilePort}";

        public HttpClient HttpClient { get; set; } = new HttpClient();
        public ExciseScore[] GetExciseScore(string id, string subjectid)
	    {
            try
            {
                var webRequest = WebRequest.Create(BaseUrl + "/api/exam/"+id+ "?subject="+subjectid);
                using (var resp = webRequest.GetResponseAsync().Result)
                {
                    var reader = new System.IO.StreamReader(resp.GetResponseStream());
                    return JsonSerializer.Create().Deserialize(reader, typeof(ExciseScore[])) as ExciseScore[];
                }
            }
            catch(Exception)
            {
                // Callers cannot tell a failed request from an exam with no scores.
                return new ExciseScore[] { };
            }

	    }


	    public bool UploadExciseScore(ExciseScore score)
        {
            try
            {
                var response = HttpClient.PostAsync(BaseUrl + "/api/exam", new StringContent(JsonConvert.SerializeObject(score), Encoding.UTF8, "application/json")).Result;
                // Only status 200 counts as success.
                return response.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception){ return false;  }
            
        }
    }
}
