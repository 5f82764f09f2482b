/*
 * An exception that carries a list of coded dialog errors, each an integer code with an optional
 * message; the base exception message keeps its default.
 */
using System;
using System.Collections.Generic;

namespace UAM_WPF.Helpers
{
    public class DialogException : Exception
    {
        public List<DialogExcetpionItem> ExcetpionItems { get; set; }

        public DialogException(List<DialogExcetpionItem> excetpionItems)
        {
            ExcetpionItems = excetpionItems;
        }
    }

    public class DialogExcetpionItem
    {
        public int Code { get; set; }
        public string Message { get; set; }

        public DialogExcetpionItem(int code, string message = null)
        {
            Code = code;
            Message = message;
        }
    }
}
