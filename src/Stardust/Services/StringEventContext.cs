using System;
using NewLife;
using NewLife.Log;
using NewLife.Messaging;
using NewLife.Serialization;
using NewLife.Threading;

namespace Stardust.Services;

/// <summary>
/// 一次性字符串事件上下文。用于事件入队、发布。
/// </summary>
/// <typeparam name="TEvent">事件泛型类型</typeparam>
public class StringEventContext<TEvent> : IEventContext<TEvent>
{
    /// <summary>获取事件总线</summary>
    public IEventBus<TEvent> EventBus { get; set; }

    /// <summary>消息体</summary>
    public String Message { get; set; }
}
