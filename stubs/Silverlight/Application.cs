// Stand-in for Silverlight's Application and Deployment, written from their callers. The plug-in's
// side (Start, Run, Stop) is what the browser plug-in does with the app; the host calls it.
namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator) => Xaml.Load(component, resourceLocator);

        public void Start() => Run(() => Startup?.Invoke(this, new StartupEventArgs()));

        public void Stop() => Exit?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Runs the app's code for one input, then what it queued on the dispatcher. An exception
        /// that escapes goes to UnhandledException; unless a handler marks it handled, it stops the plug-in.
        /// </summary>
        public void Run(Action input)
        {
            Guard(input);
            var queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
                Guard(queue.Dequeue());
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex);
                UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                    throw;
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs(Exception exceptionObject) : EventArgs
    {
        public Exception ExceptionObject { get; } = exceptionObject;
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal Queue<Action> Queue { get; } = new Queue<Action>();

        public void BeginInvoke(Action a) => Queue.Enqueue(a);
    }
}
