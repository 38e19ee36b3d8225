/*
 * Extends the squared task view elements without adding any members.
 */
using NewMuri;
using UnityEngine;

namespace DalbeVia {
	public class DalbeViaTaskViewElements : SquaredTaskViewElements {
		
	}
}
