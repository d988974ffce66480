namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// Event arguments carrying one value.
    /// </summary>
    public class DataEventArgs<T> : System.EventArgs
    {
        public DataEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
