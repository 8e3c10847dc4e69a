/*
 * Callback interface whose onResult receives a value of a type constrained to implement Result.
 */
using UnityEngine;
namespace Com.Google.Android.Gms.Common.Api{
public interface ResultCallback<R>
	where R : Com.Google.Android.Gms.Common.Api.Result
{
	void onResult(R arg_Result_1);
}
}
