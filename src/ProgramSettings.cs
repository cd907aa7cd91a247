/*
 * Enumerates serial port connection states and whether a document is temporary or saved.
 */
namespace NGN_3A_Control.NET
{
    public enum ConnectionStates
    {
        COM_PORT_CLOSED,
        COM_PORT_OPEN,
        IN_SERIAL_LOOP
    };

    public enum DocumentSaveState
    {
        TEMP_FILE,
        SAVED_FILE
    }
}
