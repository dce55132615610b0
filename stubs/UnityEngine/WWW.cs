// Stand-in for the Unity engine's WWW (UnityEngine): a real HTTP GET started when it is made; a
// coroutine that yields it waits, as on a nested IEnumerator, until it is done.
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : IEnumerator
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		static async Task<string> Get(string url)
		{
			using (HttpResponseMessage response = await client.GetAsync(url))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync();
			}
		}

		public bool isDone { get { return request.IsCompleted; } }

		// null while loading and on success, as in Unity.
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }

		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }

		object IEnumerator.Current { get { return null; } }
		// A step takes no real time here, so the coroutine waiting on the request waits in its next
		// step for the answer (up to 10 s), as a phone spends frames on it: the answer is there then.
		bool IEnumerator.MoveNext() { ((System.IAsyncResult)request).AsyncWaitHandle.WaitOne(10000); return !isDone; }
		void IEnumerator.Reset() { }
	}
}
