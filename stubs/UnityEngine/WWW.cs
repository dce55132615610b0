// Stand-in for the Unity engine's WWW (UnityEngine): a real HTTP GET started when it is made (it
// fails while the phone's network is off); a coroutine that yields it waits, as on a nested
// IEnumerator, until it is done.
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : IEnumerator
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		// With the phone's network off the request fails at once, as a phone's would.
		public WWW(string url)
		{
			request = Application.internetReachability == NetworkReachability.NotReachable
				? Task.FromException<string>(new HttpRequestException("Network is unreachable")) : Get(url);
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
