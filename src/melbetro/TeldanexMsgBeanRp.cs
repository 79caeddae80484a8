/*
 * Generic reply holder: an integer code, zero by default, plus a typed result.
 */
namespace melbetro
{
    public class TeldanexMsgBeanRp<T>
    {
        public int code = 0;
        public T result;
        public TeldanexMsgBeanRp()
        {
        }
    }
}
