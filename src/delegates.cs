namespace MelviRia
{
    // delegate's
    public delegate void GridEnterCallback();               // wypelnienie grida
    /// <summary>
    /// Lets callers marshal data loading back onto the form thread.
    /// </summary>
    public delegate void LoadDataCallback();                // załadowanie danych
}
