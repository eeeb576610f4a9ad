// Stand-in for the Unity engine: WWW, a real HTTP GET. It is made at once; the game sees it done at its next yield.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };

		public readonly string text;
		public readonly string error;
		public readonly Texture2D texture;

		public WWW (string url)
		{
			try {
				byte[] data = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
				text = Encoding.UTF8.GetString (data);
				texture = Texture2D.FromImage (data);
				texture.name = url;
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException) {
				error = e.Message;
			}
		}

		public bool isDone {
			get { return true; }
		}
	}
}
