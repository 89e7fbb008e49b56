using System;

namespace VELVEREN.Data
{
    // What to do once a background read or write has finished.
    public class IOFinishJob
    {
        private Action _done;

        public static IOFinishJob create(Action done)
        {
            IOFinishJob job = new IOFinishJob();
            job._done = done;
            return job;
        }

        public void Finish()
        {
            _done();
        }
    }
}
