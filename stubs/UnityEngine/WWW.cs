// Stand-in for the Unity engine's WWW (not the real engine): reads file:// and http:// URLs; a coroutine yielding it resumes the next frame, once done.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> load;

		public WWW(string url)
		{
			load = Task.Run(() => Fetch(url));
		}

		static async Task<byte[]> Fetch(string url)
		{
			if (url.StartsWith("file://"))
			{
				return File.ReadAllBytes(new Uri(url).LocalPath);
			}
			HttpResponseMessage r = await client.GetAsync(url);
			if (!r.IsSuccessStatusCode)
			{
				throw new HttpRequestException((int)r.StatusCode + " " + r.ReasonPhrase);
			}
			return await r.Content.ReadAsByteArrayAsync();
		}

		internal bool Wait()
		{
			try
			{
				load.Wait();
			}
			catch (AggregateException)
			{
			}
			return true;
		}

		public string error => Wait() && load.IsFaulted ? load.Exception.InnerException.Message : null;

		public Texture2D texture => Wait() && load.IsFaulted ? null : Resources.Png(load.Result);
	}
}
