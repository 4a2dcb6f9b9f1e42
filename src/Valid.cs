using System;

namespace Personal_Touch
{
    public class Validate
    {
        public Validate()
        {
        }

        /// <summary>
        /// Is an inputed number a valid floating point number.
        /// </summary>
        /// <param name="flNum"></param>
        /// <returns></returns>
        public bool FloatNumber(string flNum)
        {
            // Only whether parsing succeeds matters; the parsed value is discarded. Parsing
            // follows the current culture, so "1,5" can pass or fail depending on locale.
            bool status;
            try
            {
                float fFloat = float.Parse(flNum);
                status = true;
            }
            catch
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Is an inputed date a valid date value.
        /// </summary>
        /// <param name="dte"></param>
        /// <returns></returns>
        public bool DateStr(string dte)
        {
            // Any exception, including the one thrown for null, yields false, so null and empty
            // input both report an invalid date.
            bool status;

            try
            {
                DateTime dtDate = DateTime.Parse(dte);
                status = true;
            }
            catch
            {
                status = false;
            }
            return status;
        }

    }
}
