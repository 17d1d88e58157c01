/*
 * A control that renders through AComponent.Input, and is hidden only when its STATUS_CODE is
 * HIDDEN.
 */
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	public class WebHideBox : AComponent
	{
	}
}
