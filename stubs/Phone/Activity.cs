// Stand-in for the phone: the game's Android activity (SIM check, carrier SMS payment, Alipay and
// other recharge SDKs, WeChat share). No payment is ever made: every purchase answers unpaid, at
// the end of the frame, through UnitySendMessage as the real activity would. Only a test's own call
// (AnswerPaid, internal to the test assembly) can make it answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Phone
{
    public static class Activity
    {
        /// <summary>What checkSIM answers: 0 no SIM or unknown, 1 and 2 the carriers' SIM types. Set by the host's start.</summary>
        public static int SimType;
        /// <summary>Every call the game made, "method(arg, ...)".</summary>
        public static readonly List<string> Calls = new List<string>();
        static bool paid;

        /// <summary>For tests only: the next purchases answer paid.</summary>
        internal static void AnswerPaid(bool value) { paid = value; }

        internal static object Call(string method, object[] args)
        {
            Calls.Add(method + "(" + string.Join(", ", args) + ")");
            switch (method)
            {
                case "checkSIM":
                    return SimType;
                case "payForUnity":
                    // args: callback object, paycode, item type, SMS permission.
                    Engine.Log.WriteLine("[phone] SMS purchase " + args[2] + ", paycode " + args[1] + ", SMS permission " + args[3] + ": " + (paid ? "paid" : "unpaid"));
                    Answer((string)args[0], "PaymentResult", paid ? "OK" : "FAIL");
                    return null;
                case "buyCoinsForAlipay":
                    // args: price, amount, pack index (0-4 gold, 5-9 diamonds). The activity opens the pay dialog, then answers.
                    Engine.Log.WriteLine("[phone] Alipay purchase pack " + args[2] + ", " + args[1] + " for " + args[0] + " yuan: " + (paid ? "paid" : "unpaid"));
                    Answer("Recharge_CallBack", "dialog_wait", null);
                    if (!paid) Answer("Recharge_CallBack", "dialog_PayFailed", "Payment failed");
                    else Answer("Recharge_CallBack", int.Parse(args[2].ToString()) < 5 ? "CoinsResult" : "JewelsResult", "success");
                    return null;
                case "payFor360":
                case "startPay":
                case "StorePurchase":
                    Answer("Recharge_CallBack", "dialog_PayFailed", "Payment failed");
                    return null;
                case "ShareWXFriend":
                    Engine.Log.WriteLine("[phone] would share " + args[0] + " with WeChat friends");
                    return null;
                default:
                    throw new InvalidOperationException("The activity has no method " + method + ".");
            }
        }

        /// <summary>UnitySendMessage: at the end of the frame, the named object gets the message.</summary>
        static void Answer(string objectName, string method, string value)
        {
            Engine.AtEndOfFrame(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target != null) target.SendMessage(method, value);
                else Engine.Log.WriteLine("[phone] no object " + objectName + " for " + method);
            });
        }
    }
}
