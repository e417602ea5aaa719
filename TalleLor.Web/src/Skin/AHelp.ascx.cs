/*
 * Skin control class with no members of its own; all its behavior comes from CalveLiaControl.
 */
using System.Runtime;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
    public class AHelp : CalveLiaControl
    {
    }
}
