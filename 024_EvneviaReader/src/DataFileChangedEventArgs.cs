namespace Evnevia.Reader
{
    /// <summary>
    ///  Define the delegate to handle the data file chang event.
    /// </summary>
    public delegate void DataFileChangedEventHandler(string strFile);
}
