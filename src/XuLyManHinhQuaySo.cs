/*
 * Declares internal class XuLyManHinhQuaySo, which has no fields or methods.
 */
using Newtonsoft.Json;

namespace MivaZa
{
    class XuLyManHinhQuaySo
    {
    }
}
