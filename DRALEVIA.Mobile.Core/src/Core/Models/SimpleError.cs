/*
 * An exception that carries its text in Msg; the base Message is not set from that text.
 */
using System;

namespace DRALEVIA.Mobile.Core.Models
{
    public class SimpleError : Exception
    {
        public SimpleError(string msg) : base()
        {
            this.Msg = msg;
        }
          public string Msg { get; }      
    }
}
