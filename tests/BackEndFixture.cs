using System;
using System.IO;
using System.Threading.Tasks;
using BackEnd;
using iHawkAppLibrary;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the stand-in back end in-process, with the tests' own data, for the tests of its
    /// collection, which run one after another.
    /// </summary>
    public class BackEndFixture : IDisposable
    {
        public BackEndFixture()
        {
            Start();
        }

        public BackEndServer Server { get; private set; }

        public void Start()
        {
            Server = new BackEndServer(JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "backend-data.json"))));
            Server.Start();
        }

        public void Dispose()
        {
            Server.Stop();
        }

        /// <summary>
        /// Starts a call with a handler and waits for what the handler receives.
        /// </summary>
        public static async Task<T> Receive<T>(Action<Action<T>> start)
        {
            var received = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            start(received.SetResult);
            return await received.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// As Receive, and checks that the back end got the request under that action.
        /// </summary>
        public async Task<T> Receive<T>(string action, Action<Action<T>> start)
        {
            Server.Bodies.TryRemove(action, out _);
            var result = await Receive(start);
            Assert.True(Server.Bodies.ContainsKey(action), action + " never reached the back end");
            return result;
        }

        /// <summary>
        /// Makes each call in turn and checks that it reached the back end under its action and
        /// that its handler received the sent item back.
        /// </summary>
        public async Task EchoEach<T>(T sent, params (string Action, Action<Action<T>> Start)[] calls) where T : BaseDataEntity
        {
            foreach (var call in calls)
            {
                var answer = await Receive(call.Action, call.Start);
                Assert.False(answer.Exception, call.Action + ": " + answer.ExceptionMessage);
                Assert.Equal(sent.Guid, answer.Guid);
            }
        }
    }

    [CollectionDefinition("BackEnd")]
    public class BackEndCollection : ICollectionFixture<BackEndFixture>
    {
    }
}
