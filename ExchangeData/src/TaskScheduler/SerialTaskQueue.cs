using System.Threading.Tasks;

namespace ExchangeData.TaskScheduler
{
    /// <summary>
    /// Keeps tasks in the order they were handed in: each task, handed in not yet started, is
    /// started only after every task handed in before it has finished.
    /// </summary>
    public class SerialTaskQueue
    {
        private readonly object _lock = new object();
        private Task _last = Task.FromResult(true);

        public Task Enqueue(Task task)
        {
            lock (_lock)
            {
                var previous = _last;
                _last = previous.ContinueWith(_ => { task.Start(); return task; }, TaskContinuationOptions.ExecuteSynchronously).Unwrap();
                return _last;
            }
        }
    }
}
