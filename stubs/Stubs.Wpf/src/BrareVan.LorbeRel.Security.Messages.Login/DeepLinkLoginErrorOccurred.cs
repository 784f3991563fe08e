// Stands in for the maker's sign-in messages (BrareVan.LorbeRel.Security.Messages.Login.DeepLinkLoginErrorOccurred).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Security.Messages.Login
{
    public class DeepLinkLoginErrorOccurred : MediatR.INotification
    {
        public DeepLinkLoginErrorOccurred(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
