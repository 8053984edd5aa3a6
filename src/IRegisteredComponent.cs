/*
 * Declares one method through which a component reports the base class type it registers under.
 */
using UnityEngine;

public interface IRegisteredComponent
{
	System.Type GetRegisteredComponentBaseClassType();
}
