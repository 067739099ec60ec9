/*
 * Declares internal class XuLyTrangTraiInternet, which has no fields or methods.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace MivaZa
{
    class XuLyTrangTraiInternet
    {
    }
}
