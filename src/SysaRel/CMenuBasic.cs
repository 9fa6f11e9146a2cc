/*
 * Plain class with a single private menu GameObject field and no behaviour.
 */
using UnityEngine;
namespace SysaRel
{
	public class CMenuBasic {

		GameObject menuObj;

		public CMenuBasic()
		{
		}

	}
}
