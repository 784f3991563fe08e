// Stands in for the maker's file sharing library (BrareVan.DalroFen.AutoFacRegister.DalroFenModule): its Autofac module; nothing of it is resolved by the app's own code.
using Autofac;

namespace BrareVan.DalroFen.AutoFacRegister
{
    public class DalroFenModule : Module
    {
    }
}
