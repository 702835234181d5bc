// Stand-in for the sign-in service: signs in HTTP Basic credentials that match a line of users.csv.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EMS.UI
{
    public class BasicSignInHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var header = request.Headers.Authorization;
            string credentials = header?.Scheme == "Basic" ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter)) : "";
            if (File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "users.csv")).Skip(1).Any(line => line.StartsWith(credentials.Replace(':', ',') + ",")))
                request.GetRequestContext().Principal = new GenericPrincipal(new GenericIdentity(credentials.Split(':')[0], "Basic"), null);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
