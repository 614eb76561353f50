/*
 * Holds a byte array plus the count of valid bytes in it, because a MemoryStream's GetBuffer array
 * can be longer than its Length. toMemoryStream wraps just those bytes as a read-only stream.
 */
using System.IO;
using System.Xml.Serialization;

namespace lolKitty
{
    class SaveSystemBuffer
    {
        public byte[] m_data = null;
        public long m_dataLen = 0L;

        public SaveSystemBuffer()
        {
        }

        public SaveSystemBuffer(MemoryStream ms)
        {
            m_data = ms.GetBuffer();
            m_dataLen = ms.Length;
        }

        public MemoryStream toMemoryStream()
        {
            return new MemoryStream(m_data, 0, (int)m_dataLen, false);
        }
    }
}
