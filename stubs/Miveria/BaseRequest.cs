// Stand-in for the Miveria backend SDK: Miveria.BaseRequest, a request that the stand-in server answers at once and whose answer is delivered on the next frame.
using System;
using System.IO;
using System.Text.Json;

namespace Miveria
{
    public class BaseRequest
    {
        public static string gameDataFetched;
        public static string timerOutput;

        protected string TAG;

        protected BaseRequest(string TAG)
        {
            this.TAG = TAG;
        }

        public void Execute()
        {
            Action answer;
            try
            {
                answer = Run();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
            {
                PBException err = new PBException("E_SERVER_ERROR", e.Message);
                answer = () => Events.PBManager.ServerError(err, TAG);
            }
            UnityEngine.Engine.Post(answer);
        }

        // Does the request's work on the server and gives back what raises its answer.
        protected virtual Action Run()
        {
            return () => { };
        }
    }

    internal class MiveriaCall : BaseRequest
    {
        readonly Func<Action> run;

        public MiveriaCall(Func<Action> run, string TAG) : base(TAG)
        {
            this.run = run;
        }

        protected override Action Run()
        {
            return run();
        }
    }
}
