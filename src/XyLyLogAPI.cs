/*
 * Declares internal class XyLyLogAPI, which has no fields or methods.
 */
using Newtonsoft.Json;

namespace MivaZa
{
    class XyLyLogAPI
    {
    }
}
