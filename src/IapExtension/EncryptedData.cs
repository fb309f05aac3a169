/*
 * Keeps a value of type T only as a scrambled Base64 string and rebuilds it on every read. Writing
 * value converts it with ToString and encodes it. Reading converts the decoded text back with
 * Convert.ChangeType. The raw constructor and the encryptedValue setter take an already encoded
 * string. They check that it decodes before storing it.
 */
using UnityEngine;
using System;
using System.Text;

namespace IapExtension
{
    public class EncryptedData<T>
    {
        private string _encryptedValue;

        /// <summary>
        /// The default of T is encoded, so a null default is stored as null and reads back as
        /// default.
        /// </summary>
        public EncryptedData()
        {
            value = default(T);
        }

        public EncryptedData(T v)
        {
            value = v;
        }

        /// <summary>
        /// The raw flag only selects this overload; its value is ignored.
        /// </summary>
        public EncryptedData(string v, bool raw)
        {
            this.encryptedValue = v;
        }

        public T value
        {
            get
            {
                return this.Decrypt(_encryptedValue);
            }
            set
            {
                this._encryptedValue = this.Encrypt(value);
            }
        }

        public string encryptedValue
        {
            get
            {
                return _encryptedValue;
            }
            set
            {
                // Decoding first means a string that is not valid Base64 throws here before it is
                // stored. A type conversion failure is only logged, and the string is still kept.
                this.Decrypt(value);
                _encryptedValue = value;
            }
        }

        private string Encrypt(T arg)
        {
            // A null value, or one whose ToString is empty, is stored as null. For T = string, ""
            // reads back as null.
            if (arg == null)
            {
                return null;
            }
            string nottest = arg.ToString();

            if (string.IsNullOrEmpty(nottest))
            {
                return null;
            }

            byte[] _srcBytes = Encoding.UTF8.GetBytes(nottest);
            // Each UTF-8 byte becomes a pair: an even-index filler taken from the current
            // millisecond, then the odd-index byte 128 minus the source.
            byte[] _newBytes = new byte[_srcBytes.Length*2];

            for (int i = 0; i < _newBytes.Length; i++)
            {
                if (i % 2 == 1)
                {
                    // The cast wraps, so every byte round-trips. 'A' (65) becomes 63. A UTF-8 byte
                    // 200 becomes 184, and decoding gives 128 - 184 = -56, which wraps back to
                    // 200.
                    _newBytes[i] = (byte) (128 - _srcBytes[i/2]);
                }
                else
                {
                    _newBytes[i] = (byte)(DateTime.Now.Millisecond % 128);
                }
            }

            Array.Clear(_srcBytes, 0, _srcBytes.Length);	
            string base64 = Convert.ToBase64String(_newBytes);
            Array.Clear(_newBytes, 0, _newBytes.Length);

            return base64;
        }

        private T Decrypt(string base64str)
        {
            if (string.IsNullOrEmpty(base64str))
            {
                base64str = null;
                return default(T);
            }

            byte[] _newBytes = Convert.FromBase64String(base64str);
            base64str = null;

            byte[] _srcBytes = new byte[_newBytes.Length/2];

            // Only odd positions carry data; the even filler bytes are skipped.
            for (int i = 0; i < _newBytes.Length; i++)
            {
                if (i % 2 == 1)
                {
                    _srcBytes[i/2] = (byte) (128 - _newBytes[i]);
                }
            }

            Array.Clear(_newBytes, 0, _newBytes.Length);
            string result = Encoding.UTF8.GetString(_srcBytes);
            Array.Clear(_srcBytes, 0, _srcBytes.Length);

            try
            {
                // Conversion uses the platform's default format rules. Text that does not fit T is
                // logged, and default(T) is returned.
                return (T) Convert.ChangeType(result, typeof (T));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return default(T);
            }
        }
    }
}
