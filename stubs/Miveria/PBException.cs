// Stand-in for the Miveria backend SDK: Miveria.PBException, a failed request (err_str is the code, err_msg the text).
using System;

namespace Miveria
{
    public class PBException : Exception
    {
        public string err_str;
        public string err_msg;

        public PBException(string err_str, string err_msg) : base(err_msg)
        {
            this.err_str = err_str;
            this.err_msg = err_msg;
        }
    }
}
