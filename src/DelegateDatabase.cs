/*
 * Declares a parameterless delegate and a (sender, EventArgs) handler delegate for each of four
 * notifications: closed, data, end of series and opened.
 */
namespace MelviRia
{
    #region Modul
    public delegate void del_db_MaszClosedEvent();
    public delegate void MaszClosedEventHandler(object sender, System.EventArgs e);

    public delegate void del_db_MaszDataEvent();
    public delegate void MaszDataEventHandler(object sender, System.EventArgs e);

    public delegate void del_db_MaszEndSerEvent();
    public delegate void MaszEndSerEventHandler(object sender, System.EventArgs e);

    public delegate void del_db_MaszOpenedEvent();
    public delegate void MaszOpenedEventHandler(object sender, System.EventArgs e);
    #endregion
}
