/*
 * Empty base class for marshalling nodes, with _Needs_Context starting true.
 */
namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }
}
