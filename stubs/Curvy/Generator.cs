// Stand-in for the Curvy asset's generator types. It is not the real asset: empty classes that only
// let the generator interfaces compile; nothing here generates anything.
namespace FluffyUnderware.Curvy.Generator
{
    public class CGModule
    {
    }

    public class CGData
    {
    }

    public class CGModuleInputSlot
    {
    }

    public class CGModuleOutputSlot
    {
    }

    public class CGDataRequestParameter
    {
    }
}
