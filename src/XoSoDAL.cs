/*
 * Declares internal class XoSoDAL, which has no fields or methods.
 */
namespace MivaZa
{
    class XoSoDAL
    {
    }
}
