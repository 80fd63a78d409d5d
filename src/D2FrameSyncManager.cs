/*
 * Connects the frame-sync base class to the socket layer. Local commands become SendFrameDataReq
 * messages tagged with the battle key, and server frame packets are turned into Frame objects and
 * handed to _ReceiveFrames. Listeners are added in _OnFrameStart and removed in _OnFrameStop.
 * During a reconnect, arriving frames are cached with their own progress instead of being
 * delivered. Once the socket is back, the missed frames are requested, merged with the cache and
 * delivered together, and events report start, success and failure.
 */
using System.Collections.Generic;
using UnityEngine;
using cs;
using System;
using UnityEngine.Events;
using Logger = cs.Logger;

/// <summary>
/// 帧同步管理器
/// </summary>
public class D2FrameSyncManager : FrameSyncManager
{
    public string battleGUID
    {
        get;
        set;
    }

    /// <summary>
    /// 断线重连.
    /// </summary>
    public void Reconnect()
    {
        m_bReconnecting = true;
        Singleton<CSWebSocket>.Get().Reconnect();
    }

    /// <summary>
    /// 发送帧命令.
    /// </summary>
    public override void SendFrameCommand(FrameCommand a_frameCommand)
    {
        FrameCommandData frameCmdData = a_frameCommand.Serialization();

        fight.proto.SendFrameDataReq req = new fight.proto.SendFrameDataReq();
        req.Cmd = JsonBase.Load().GetCmdID("SendFrameDataReq");
        req.uniqueKey = battleGUID;

        fight.proto.FrameCmdData data = new fight.proto.FrameCmdData();
        data.Seat = frameCmdData.seat;
        // Milliseconds of realtimeSinceStartup; the receive path subtracts it from its own clock
        // to log skill-command delay.
        data.sendTime = (long)(Time.realtimeSinceStartup * 1000.0f);
        data.Type = frameCmdData.type;
        data.Param1 = frameCmdData.param1;
        data.Param2 = frameCmdData.param2;
        data.Param3 = frameCmdData.param3;
        req.frameCmdData = data;

        Singleton<CSWebSocket>.Get().Send(req);

        Logger.LogEx("frameSync", "玩家{0} 发送帧命令{1} 时间：{2}", data.Seat, data.Type, Time.realtimeSinceStartup);
    }

    /// <summary>
    /// 接收帧.
    /// </summary>
    public void OnFramesReceived(byte[] a_data)
    {
        // While reconnecting, frames go to the cache and advance only the cache progress, so
        // m_nFrameProgress still holds the point reached before the drop.
        if (m_bReconnecting == true)
        {
            fight.proto.FrameSynchronizationDataRsp rsp = CSPacket.Deserialize<fight.proto.FrameSynchronizationDataRsp>(a_data);
            _ParseServerFramesData(rsp.frameDatas, rsp.frameSynProcess, m_cacheFrameList, ref m_nCacheFrameProgress);
        }
        else
        {
            // A pooled list carries the frames into _ReceiveFrames and goes back to the pool
            // afterwards.
            List<Frame> receivedFrames = ListPool<Frame>.Get();

            fight.proto.FrameSynchronizationDataRsp rsp = CSPacket.Deserialize<fight.proto.FrameSynchronizationDataRsp>(a_data);

            _ParseServerFramesData(rsp.frameDatas, rsp.frameSynProcess, receivedFrames, ref m_nFrameProgress);
            _ReceiveFrames(receivedFrames);

            ListPool<Frame>.Release(receivedFrames);
        }
    }

    protected override void _OnFrameStart()
    {
        Singleton<CSWebSocket>.Get().AddListener(JsonBase.Load().GetCmdID("FrameSynchronizationDataRsp"), OnFramesReceived);
        Singleton<CSWebSocket>.Get().AddListener(JsonBase.Load().GetCmdID("SendLostFrameDataToClientRsp"), _OnLostFramesReceived);
        Singleton<CSWebSocket>.Get().onDisconnect.AddListener(_OnDisConnected);
        Singleton<CSWebSocket>.Get().onReconnectSuccess.AddListener(_OnReconnectSuccess);
        Singleton<CSWebSocket>.Get().onReconnectFail.AddListener(_OnReconnectFail);
    }

    protected override void _OnFrameStop()
    {
        Singleton<CSWebSocket>.Get().RemoveListener(JsonBase.Load().GetCmdID("FrameSynchronizationDataRsp"));
        Singleton<CSWebSocket>.Get().RemoveListener(JsonBase.Load().GetCmdID("SendLostFrameDataToClientRsp"));
        Singleton<CSWebSocket>.Get().onDisconnect.RemoveListener(_OnDisConnected);
        Singleton<CSWebSocket>.Get().onReconnectSuccess.RemoveListener(_OnReconnectSuccess);
        Singleton<CSWebSocket>.Get().onReconnectFail.RemoveListener(_OnReconnectFail);
    }

    /// <summary>
    /// 服务器端的帧数据转成客户端帧数据.
    /// </summary>
    private void _ParseServerFramesData(List<fight.proto.FrameData> a_serverFrames,
        int a_nServerProgress, List<Frame> a_resultFrames, ref int a_nResultProgress)
    {
        // Each server frame becomes a Frame from _GetFrameObj, with commands built by
        // FrameCommandFactory and appended; results are added to a_resultFrames without clearing
        // it.
        for (int i = 0; i < a_serverFrames.Count; i++)
        {
            fight.proto.FrameData serverFrame = a_serverFrames[i];

            Frame frame = _GetFrameObj();
            frame.frameIdx = serverFrame.frameId;

            if (frame.commands == null)
            {
                frame.commands = new List<FrameCommand>();
            }

            for (int j = 0; j < serverFrame.frameCmdDatas.Count; j++)
            {
                fight.proto.FrameCmdData serverCmdData = serverFrame.frameCmdDatas[j];

                FrameCommandData cmdData = new FrameCommandData();
                cmdData.seat = serverCmdData.Seat;
                cmdData.sendTime = serverCmdData.sendTime;
                cmdData.type = serverCmdData.Type;
                cmdData.param1 = serverCmdData.Param1;
                cmdData.param2 = serverCmdData.Param2;
                cmdData.param3 = serverCmdData.Param3;

                FrameCommand frameCmd = Singleton<FrameCommandFactory>.Get().Create(cmdData);

                if (serverCmdData.Type == (int)EFrameCommandType.FireSKill)
                {
                    Logger.LogEx("frameSync", "收到玩家{3}操作帧放技能：{0} {1} 延迟：{2}", cmdData.param1, cmdData.param2, (long)(Time.realtimeSinceStartup * 1000.0f) - cmdData.sendTime, serverCmdData.Seat);
                }
                frame.commands.Add(frameCmd);
            }

            a_resultFrames.Add(frame);
        }

        // Progress only moves forward: with a current value of 10 and a server value of 8, it
        // stays 10.
        if (a_nServerProgress > a_nResultProgress)
        {
            a_nResultProgress = a_nServerProgress;
        }
    }

    /// <summary>
    /// 检测到断线.
    /// </summary>
    private void _OnDisConnected()
    {
        // Reconnect sets the reconnecting flag before the start event, so frames arriving from now
        // on are cached.
        Reconnect();

        Singleton<EventSystem>.Get().SendEventImmediate((int)ED2EventID.FrameSyncNetReconnectStart);
    }

    /// <summary>
    /// 服务器重连成功.
    /// </summary>
    private void _OnReconnectSuccess()
    {
        fight.proto.SendLostFrameDataToClientReq req = new fight.proto.SendLostFrameDataToClientReq();
        req.Cmd = JsonBase.Load().GetCmdID("SendLostFrameDataToClientReq");
        req.uniqueKey = battleGUID;
        // Sends the progress reached before the disconnect, which the cache path left untouched.
        req.frameSynProcess = m_nFrameProgress;

        Singleton<CSWebSocket>.Get().Send(req);
    }

    /// <summary>
    /// 接收到断开时的帧数据.
    /// </summary>
    private void _OnLostFramesReceived(byte[] a_data)
    {
        fight.proto.SendLostFrameDataToClientRsp rspParam = CSPacket.Deserialize<fight.proto.SendLostFrameDataToClientRsp>(a_data);

        // A nonzero code is only passed on through the success event; the flag stays set and the
        // cache is kept.
        if (rspParam.Code != 0)
        {
            Singleton<EventSystem>.Get().SendEventImmediate((int)ED2EventID.FrameSyncNetReconnectSuccess, rspParam.Code);
            return;
        }

        List<Frame> receivedFrames = ListPool<Frame>.Get();
        _ParseServerFramesData(rspParam.frameDatas, rspParam.frameSynProcess, receivedFrames, ref m_nFrameProgress);

        // Cached frames whose index is not in the reply are appended after it. Reply frames 5, 6,
        // 7 and cache 7, 8 deliver 5, 6, 7, 8, using the reply's frame 7.
        for (int i = 0; i < m_cacheFrameList.Count; i++)
        {
            Frame cachedFrame = m_cacheFrameList[i];
            int nLostFrameIndex = receivedFrames.FindIndex((Frame receivedFrame) =>
            {
                return receivedFrame.frameIdx == cachedFrame.frameIdx;
            });

            if (nLostFrameIndex < 0 || nLostFrameIndex >= receivedFrames.Count)
            {
                receivedFrames.Add(cachedFrame);
            }
        }
        m_cacheFrameList.Clear();

        // Keeps the larger progress: 7 from the reply against 9 from the cache gives 9. The cache
        // progress then goes back to -1.
        if (m_nFrameProgress < m_nCacheFrameProgress)
        {
            m_nFrameProgress = m_nCacheFrameProgress;
        }
        m_nCacheFrameProgress = -1;

        _ReceiveFrames(receivedFrames);

        ListPool<Frame>.Release(receivedFrames);

        m_bReconnecting = false;

        Singleton<EventSystem>.Get().SendEventImmediate((int)ED2EventID.FrameSyncNetReconnectSuccess, rspParam.Code);
    }

    /// <summary>
    /// 断线重连服务器失败.
    /// </summary>
    private void _OnReconnectFail( )
    {
        Singleton<EventSystem>.Get().SendEventImmediate((int)ED2EventID.FrameSyncNetReconnectFail);
    }

    private bool m_bReconnecting = false;

    private List<Frame> m_cacheFrameList = new List<Frame>();
    /// <summary>
    /// -1 means no progress has been recorded.
    /// </summary>
    private int m_nCacheFrameProgress = -1;
    private int m_nFrameProgress = -1;
}
