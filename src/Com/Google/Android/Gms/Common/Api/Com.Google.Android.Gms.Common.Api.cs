/*
 * Defines a result contract that exposes a Status, and a generic callback that receives any such
 * result.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result {

        Status getStatus();
    }

    public interface ResultCallback<R> where R : Result {
        
        void onResult(R result);
    }
}
