/*
 * Reads and writes whole byte files in a "lolKitty" storage container on a storage device the user
 * chooses. selectStorageDevice starts the asynchronous device selector when no connected device is
 * held. setDeviceCallback stores the result and clears the pending flag. Saving and loading need
 * that device to be chosen first. In trial mode saving returns false and loading returns null, and
 * any other failure is swallowed the same way.
 */
using Microsoft.Xna.Framework.Storage;
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace lolKitty
{
    class SaveSystem
    {
        private StorageDevice m_storageDevice = null;
        private bool m_guideUp = false;

        public SaveSystem()
        {
        }

        public bool selectStorageDevice(bool force)
        {

            if (Guide.IsVisible == true)
            {
                return true;
            }

            // A selector opens only when no connected device is held and no request is already
            // pending; m_guideUp blocks a second request until the callback clears it.
            if (m_storageDevice == null || m_storageDevice.IsConnected == false)
            {
                if (m_guideUp == false)
                {
                    try
                    {
                        m_guideUp = true;
                        Guide.BeginShowStorageDeviceSelector(setDeviceCallback, null);
                    }
                    catch
                    {
                        m_guideUp = false;
                    }
                }
            }
            else
            {
                // false means a connected device is already held and nothing was started.
                return false;
            }

            // true while a selector request is pending; false if starting it threw.
            return m_guideUp;
        }

        private void setDeviceCallback(IAsyncResult result)
        {
            // A failed or unfinished result drops the device, while an exception from
            // EndShowStorageDeviceSelector keeps the previous one. Either way the pending flag is
            // cleared, so selection can be requested again.
            if (result != null && result.IsCompleted == true)
            {
                try
                {
                    m_storageDevice = Guide.EndShowStorageDeviceSelector(result);
                }
                catch
                {
                    // ignore
                }
            }
            else
            {
                m_storageDevice = null;
            }

            m_guideUp = false;
        }

        public bool saveToFile(string filename, SaveSystemBuffer buffer)
        {
            try
            {
                if (Guide.IsTrialMode)
                {
                    return false;
                }
            }
            catch
            {
                // if this throws... we don't know if we are in trial or not.
            }

            try
            {
                // With no device chosen this call throws, and the catch turns that into a false
                // return. File.Create replaces any existing file of the same name.
                using (var container = m_storageDevice.OpenContainer("lolKitty"))
                {
                    string fpath = Path.Combine(container.Path, filename);
                    using (FileStream fs = File.Create(fpath))
                    {
                        var writer = new BinaryWriter(fs);
                        writer.Write(buffer.m_data, 0, (int)buffer.m_dataLen);
                    }
                    return true;
                }
            }
            catch
            {
                // ignore
            }

            return false;
        }

        public SaveSystemBuffer loadFile(string filename)
        {
            try
            {
                if (Guide.IsTrialMode)
                {
                    return null;
                }
            }
            catch
            {
                // if this throws... we don't know if we are in trial or not.
            }

            try
            {
                using (var container = m_storageDevice.OpenContainer("lolKitty"))
                {
                    string fpath = Path.Combine(container.Path, filename);
                    // A missing file returns null, the same as any failure.
                    if (File.Exists(fpath))
                    {
                        using (FileStream fs = File.Open(fpath, FileMode.Open))
                        {
                            var reader = new BinaryReader(fs);
                            SaveSystemBuffer buffer = new SaveSystemBuffer();
                            // The whole file is read into a buffer sized to the file's length.
                            buffer.m_data = new byte[fs.Length];
                            buffer.m_dataLen = fs.Length;
                            reader.Read(buffer.m_data, 0, (int)fs.Length);
                            return buffer;
                        }
                    }
                }
            }
            catch
            {
                // ignore
            }

            // failed
            return null;
        }
    }
}
