using System;
using System.Windows.Input;

namespace Solsalor.Common
{
    /// <summary>
    /// Use in a using block. Construction shows the wait cursor and Dispose restores the override
    /// that was active before, so nested instances unwind when disposed in reverse order.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private Cursor _previousCursor;
        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        public WaitCursor()
        {
            this._previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                }

                // There is no finalizer, so only Dispose restores the cursor.
                Mouse.OverrideCursor = this._previousCursor;
                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie oben in Dispose(bool disposing) Bereinigungscode ein.
            Dispose(true);
        }
        #endregion
    }
}
