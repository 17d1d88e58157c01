/*
 * A check box control that renders as AComponent's plain text input.
 */
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	public class WebCheckBox : AComponent
	{
	}
}
