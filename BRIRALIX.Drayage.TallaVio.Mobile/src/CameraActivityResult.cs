/*
 * Carries a camera result either as raw bytes or as an untyped object.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    public class CameraActivityResult
    {
        public CameraActivityResult(byte[] data)
        {
            Data = data;
        }

        /// <summary>
        /// A byte[] argument binds to the byte[] constructor instead, because it is the more
        /// specific overload; each constructor fills only its own property and leaves the other
        /// null.
        /// </summary>
        public CameraActivityResult(Object data)
        {
            bitMap = data;
        }

        public int RequestCode { get; set; }

        public Object ResultCode { get; set; }

        public byte[] Data { get; set; }

        public Object bitMap { get; set; }
    }
}
