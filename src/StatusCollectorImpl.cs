/*
 * Collects key-value status entries from every registered C# function when Java asks for them, and
 * writes each entry into the Java map it is given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class StatusCollectorImpl:AndroidJavaProxy
{
   private System.Collections.ArrayList statusCollectorFunList = new System.Collections.ArrayList();

   public StatusCollectorImpl():base("com.machbird.library.UnityStatusCollectorInterface") {

   }

 
   internal void SetStatusCollector(Func<Dictionary<String, String>, System.Object> statusCollectFunc)
    {
       statusCollectorFunList.Add(statusCollectFunc);
    }

   private void onCollectStatus (AndroidJavaObject hashMapObj)
    {
        if (Debug.isDebugBuild) {
            Debug.Log("Unity层开始收集状态打点");
        }
        Dictionary <String, String> dic = new Dictionary<String, String> ();

        // One dictionary is reused. Each function fills it, its entries are copied into the Java
        // map with put, and then it is cleared, so no function sees another's keys. Return values
        // are ignored.
        foreach (Func<Dictionary<String,String>,System.Object> func in statusCollectorFunList) {
            func (dic);//用户实现的数据收集接口
            foreach (String key in dic.Keys) {
                hashMapObj.Call<String> ("put", key, dic [key]);
            }
            dic.Clear ();
        }

    }
}
