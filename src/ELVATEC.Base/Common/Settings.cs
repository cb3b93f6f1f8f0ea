/*
 * Declares an empty Settings class in the common namespace, with no members.
 */
using Gurock.SmartInspect;
using telnorix;

namespace ELVATEC.Base.Common
{
    public class Settings
    {
    }  

  

}
