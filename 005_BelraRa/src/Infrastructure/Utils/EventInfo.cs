/*
 * Describes a Prism pub-sub event with its argument and value types, exposing their type objects
 * and names alongside delegates that raise the event with one or two values. The base class
 * carries the single-value raiser. The sealed subclass adds a second value type and a two-value
 * raiser. Names and types come from the generic arguments, so every instance of one closed type
 * reports the same metadata.
 */
using System;
using Belrador.MVVM.Events;
using Prism.Events;

namespace BelraRa.Infrastructure.Utils
{
   public class EventInfo<TEvent, TEventArgs, TValue1>
      where TEvent : PubSubEvent<TEventArgs>, new()
      where TEventArgs : GenericChangedEventArgs<TValue1>, new()
   {
      /// <summary>
      /// Type.Name gives the short name without a namespace, and for a generic type argument it
      /// carries the arity suffix rather than the type arguments.
      /// </summary>
      private readonly string _EventName = typeof(TEvent).Name;
      private readonly string _Value1Name = typeof(TValue1).Name;
      private readonly string _EventArgsName = typeof(TEventArgs).Name;
      private readonly Type _EventType = typeof(TEvent);
      private readonly Type _Value1Type = typeof(TValue1);
      private readonly Type _EventArgsType = typeof(TEventArgs);

      /// <summary>
      /// Creates a Single Value Event Message
      /// </summary>
      public EventInfo(Action<EventAggregator, TValue1, string, object> raiseSingleValueEventMethod)
      {
         // The delegate is stored as given with no null check, so a caller invoking
         // RaiseSingleValueEventMethod has to handle a null itself.
         RaiseSingleValueEventMethod = raiseSingleValueEventMethod;
      }

      public string EventArgsName
      {
         get { return _EventArgsName; }
      }

      public Type EventArgsType
      {
         get { return _EventArgsType; }
      }

      public string EventName
      {
         get { return _EventName; }
      }

      public Type EventType
      {
         get { return _EventType; }
      }

      public Action<EventAggregator, TValue1, string, object> RaiseSingleValueEventMethod { get; private set; }


      public string Value1Name
      {
         get { return _Value1Name; }
      }

      public Type Value1Type
      {
         get { return _Value1Type; }
      }
   }

   /// <summary>
   /// The constraint ties TEventArgs to TValue1 only, so the second value is carried by the
   /// delegate signature rather than by the event args type.
   /// </summary>
   public sealed class EventInfo<TEvent, TEventArgs, TValue1, TValue2> : EventInfo<TEvent, TEventArgs, TValue1>
      where TEvent : PubSubEvent<TEventArgs>, new()
      where TEventArgs : GenericChangedEventArgs<TValue1>, new()
   {
      private readonly string _Value2Name = typeof(TValue2).Name;
      private readonly Type _Value2Type = typeof(TValue2);

      /// <summary>
      /// Creates a Two Value Event Messages
      /// </summary>
      public EventInfo(Action<EventAggregator, TValue1, string, Object> raiseSingleValueEventMethod, Action<EventAggregator, TValue1, TValue2, string, Object> raiseTwoValueEventMethod)
         : base(raiseSingleValueEventMethod)
      {
         RaiseTwoValueEventMethod = raiseTwoValueEventMethod;
      }

      public Action<EventAggregator, TValue1, TValue2, string, Object> RaiseTwoValueEventMethod { get; private set; }

      public string Value2Name
      {
         get { return _Value2Name; }
      }

      public Type Value2Type
      {
         get { return _Value2Type; }
      }
   }
}
