using System;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Event arguments carrying one value of type <typeparamref name="T"/>.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
