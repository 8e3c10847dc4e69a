/*
 * Interface for an API result whose only member, getStatus, returns its Status.
 */
using UnityEngine;
namespace Com.Google.Android.Gms.Common.Api{
public interface Result
{
	Com.Google.Android.Gms.Common.Api.Status getStatus();
}
}
