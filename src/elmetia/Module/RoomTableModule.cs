/*
 * Manages the client's session with one game-server room: connecting, logging in, sitting down and
 * standing up at tables, and logging out. EnterRoom stores the chosen server and, depending on the
 * connection state, either connects and then calls AskLogin or calls AskLogin at once. AskLogin
 * registers the response and push handlers before it sends the login request. Each handler
 * deserializes a protobuf payload and then either updates the RoomContextManager singleton or
 * raises one of the public events for the UI. Every request shows a wait message keyed by a
 * string, and the matching handler closes it with the same key.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using System;
using gameServer.login;
using gameServer.login.c2s;
using gameServer.login.s2c;
using gameServer.table.c2s;
using gameServer.table.s2c;
using loginServer.server.s2c;
using gameServer.misc.s2c;

namespace ElmeTia.Module
{
	public class RoomTableModule : BusinessModule
	{
		/// <summary>
		/// Only EnterRoom assigns this, and nothing here resets it to null. So after the first
		/// EnterRoom, every later call closes the current connection before it goes on.
		/// </summary>
		private global::loginServer.server.s2c.NodeList.NodeItem.ServerItem m_curServerItem;

		public global::loginServer.server.s2c.NodeList.NodeItem.ServerItem CurServerItem
		{
			get
			{
				return m_curServerItem;
			}
		}

		/// <summary>
		/// Login, logout, sit-down and stand-up results carry the server's return code. The
		/// table-list event only signals that RoomContextManager now holds a fresh list.
		/// </summary>
		public EGMessageEvent<LoginRetCode> OnRsqLoginEvent = new EGMessageEvent<LoginRetCode>();

		public EGMessageEvent<global::gameServer.login.s2c.Logout.RetCode> OnRsqLogoutEvent = new EGMessageEvent<global::gameServer.login.s2c.Logout.RetCode>();

		public EGMessageEvent<global::gameServer.table.s2c.UserSitDown.RetCode> OnRsqSitDownEvent = new EGMessageEvent<global::gameServer.table.s2c.UserSitDown.RetCode>();

		public EGMessageEvent<global::gameServer.table.s2c.UserStandUp.RetCode> OnRsqStandUpEvent = new EGMessageEvent<global::gameServer.table.s2c.UserStandUp.RetCode>();

		public EGMessageEvent OnRsqTableStatusListEvent = new EGMessageEvent();

		/// <summary>
		/// This removes only the outside subscribers. The network handlers below still run and
		/// still call Invoke, but nobody receives the result.
		/// </summary>
		public void ClearAllRoomTableEventListener()
		{
			OnRsqLoginEvent.Clear();
			OnRsqLogoutEvent.Clear();
			OnRsqSitDownEvent.Clear();
			OnRsqStandUpEvent.Clear();
			OnRsqTableStatusListEvent.Clear();
		}

		public void EnterRoom(global::loginServer.server.s2c.NodeList.NodeItem.ServerItem serverItem)
		{
			// Entering again, the same server or another, drops the current connection first, so the
			// state checks below start from a fresh connection attempt.
			if (m_curServerItem != null)
			{
				CloseConnectRoom();
			}
			m_curServerItem = serverItem;
			// In the TryConnecting state the new server item is stored and nothing else happens.
			// States other than the three tested here also just store the item.
			if (NetManager.ConnectType.TryConnecting == Singleton<GameServerOnlineManager>.Instance.GetConnectState())
			{
				return;
			}
			if (NetManager.ConnectType.DisConnected == Singleton<GameServerOnlineManager>.Instance.GetConnectState())
			{
				ClearCurRoom();
				// The host comes from GlobalConfig, not from the server item. Only the port is
				// taken from the chosen item. AskLogin runs once the connect succeeds.
				ConnectRoom(GlobalConfig.GetLoginServerIP(), (int)m_curServerItem.serverPort, GlobalConfig.IsDomain(), AskLogin);
			}
			else if (NetManager.ConnectType.Connecting == Singleton<GameServerOnlineManager>.Instance.GetConnectState())
			{
				ClearCurRoom();
				// In the Connecting state the code logs in over the current connection and does
				// not open a new one.
				AskLogin();
			}
		}

		public void ExitRoom()
		{
			// The room state is cleared before the logout reply arrives. OnRsq0x010109 closes the
			// connection later.
			ClearCurRoom();
			AskLoginOut();
		}

		public void ClearCurRoom()
		{
			RemoveRoomInfoListeners();
			// This drops the four push listeners first, so no late table or user update can be
			// written into the context after it has been reset.
			Singleton<RoomContextManager>.Instance.ExitRoom();
		}

		public void SitDown(int tableID, int chairID)
		{
			UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.table.c2s.UserSitDown");
			global::gameServer.table.c2s.UserSitDown userSitDown = new global::gameServer.table.c2s.UserSitDown
			{
				tableID = tableID,
				chairID = chairID,
				password = ""
			};
			// The reply handler is registered before the Send, so a fast reply is not lost. 66048
			// is 0x010200 in hex, which matches the handler's name.
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(66048u, OnRsq0x010200, null, OnlineUtils.Never9999);
			Singleton<GameServerOnlineManager>.Instance.Send(66048u, PBSerializer.NSerialize(userSitDown));
		}

		public void StandUp()
		{
			UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.table.c2s.UserStandUp");
			gameServer.table.c2s.UserStandUp netMsg = new gameServer.table.c2s.UserStandUp();
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(66052u, OnRsq0x010204, null, OnlineUtils.Never9999);
			Singleton<GameServerOnlineManager>.Instance.Send(66052u, PBSerializer.NSerialize(netMsg));
		}

		private void ConnectRoom(string ip, int port, bool isDomain, Action connectSuccessAction)
		{
			// Clear and then Init reset the manager before the new listeners are attached.
			Singleton<GameServerOnlineManager>.Instance.Clear();
			Singleton<GameServerOnlineManager>.Instance.Init(ip, port, isDomain);
			// The wait message keyed "OnConnectRoom" is closed by whichever of the success,
			// disconnect or timeout handlers fires.
			UIAPI.ShowDoingWaitMessage("正在进入房间", "OnConnectRoom");
			if (connectSuccessAction != null)
			{
				// The caller's action is added before OnConnectRoomSuccess, so it is listed first
				// among the success listeners.
				Singleton<GameServerOnlineManager>.Instance.OnConnectSuccessEvent.AddListener(connectSuccessAction);
			}
			Singleton<GameServerOnlineManager>.Instance.OnConnectSuccessEvent.AddListener(OnConnectRoomSuccess);
			Singleton<GameServerOnlineManager>.Instance.OnDisConnectEvent.AddListener(OnDisConnectRoom);
			Singleton<GameServerOnlineManager>.Instance.OnConnectTimeOutEvent.AddListener(OnConnectRoomTimeOut);
			Singleton<GameServerOnlineManager>.Instance.Connect();
		}

		private void OnConnectRoomSuccess()
		{
			// The success, disconnect and timeout listeners stay attached here. Only the
			// disconnect and timeout paths detach them.
			UIAPI.CloseDoingWaitMessage("OnConnectRoom");
		}

		private void OnDisConnectRoom()
		{
			// The three listeners are detached so that the next ConnectRoom does not register each
			// of them a second time.
			Singleton<GameServerOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(OnConnectRoomSuccess);
			Singleton<GameServerOnlineManager>.Instance.OnDisConnectEvent.RemoveListener(OnDisConnectRoom);
			Singleton<GameServerOnlineManager>.Instance.OnConnectTimeOutEvent.RemoveListener(OnConnectRoomTimeOut);
			UIAPI.CloseDoingWaitMessage("OnConnectRoom");
			ClearCurRoom();
			Singleton<ModuleManager>.Instance.ShowModule("HomeModule");
			UIAPI.ShowNotifyMessage("和游戏服务器的连接已经断开了");
		}

		private void OnConnectRoomTimeOut()
		{
			Singleton<GameServerOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(OnConnectRoomSuccess);
			Singleton<GameServerOnlineManager>.Instance.OnDisConnectEvent.RemoveListener(OnDisConnectRoom);
			Singleton<GameServerOnlineManager>.Instance.OnConnectTimeOutEvent.RemoveListener(OnConnectRoomTimeOut);
			UIAPI.CloseDoingWaitMessage("OnConnectRoom");
			ClearCurRoom();
			Singleton<ModuleManager>.Instance.ShowModule("HomeModule");
			UIAPI.ShowWndMsgBoxAuotClose("连接服务器超时");
			// Only the timeout path posts this message. A plain disconnect only shows a notice.
			MessageCenterExtensions.PostTypeMessage("GlobalMsg.MSG_ShutDownGameplay", null);
		}

		private void CloseConnectRoom()
		{
			// 130817 is the user-score push registered in AskLogin. The four room-info listeners
			// are not removed here; ClearCurRoom removes them.
			Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(130817u);
			Singleton<GameServerOnlineManager>.Instance.CloseConnect();
		}

		private void AddRoomInfoListeners()
		{
			DebugHelper.Log("(+ AddRoomInfoListeners");
			// These four IDs are server pushes, and all of them are registered with the extra
			// false argument. RemoveRoomInfoListeners removes the same four IDs, so the two lists
			// must change together.
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65798u, OnRsq0x010106, null, OnlineUtils.Never9999, false);
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65799u, OnRsq0x010107, null, OnlineUtils.Never9999, false);
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(66049u, OnRsq0x010201, null, OnlineUtils.Never9999, false);
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65796u, OnRsq0x010104, null, OnlineUtils.Never9999, false);
		}

		private void RemoveRoomInfoListeners()
		{
			DebugHelper.Log("(- RemoveRoomInfoListeners");
			Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(65798u);
			Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(65799u);
			Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(66049u);
			Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(65796u);
		}

		private void AskLogin()
		{
			// AskLogin removes itself from the success event, so a later successful connect does
			// not send a second login unless ConnectRoom adds it again.
			Singleton<GameServerOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(AskLogin);
			// The room context is entered before any listener can deliver data into it.
			Singleton<RoomContextManager>.Instance.EnterRoom();
			gameServer.login.c2s.Login netMsg = new gameServer.login.c2s.Login
			{
				session = Singleton<PlatformServerOnlineManager>.Instance.SessionID,
				machineID = GlobalConfig.GetDeviceID(),
				behaviorFlags = 0,
				pageTableCount = 100
			};
			// The server-config and table-list replies are registered before the login is sent, so
			// they are ready when the server answers.
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65794u, OnRsq0x010102, null, OnlineUtils.Never9999);
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65797u, OnRsq0x010105, null, OnlineUtils.Never9999);
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(130817u, OnRsq0x01ff01, null, OnlineUtils.Never9999, false);
			AddRoomInfoListeners();
			UIAPI.ShowDoingWaitMessage("正在进入", "gameServer.login.c2s.Login");
			// The reply ID here is the same as the request ID, 65792, and OnRsq0x010100 handles
			// it.
			Singleton<GameServerOnlineManager>.Instance.SendWaitBack(65792u, PBSerializer.NSerialize(netMsg), 65792u, OnRsq0x010100, null, OnlineUtils.Never9999);
		}

		private void AskLoginOut()
		{
			UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.login.c2s.Logout");
			gameServer.login.c2s.Logout netMsg = new gameServer.login.c2s.Logout();
			Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(65801u, OnRsq0x010109, null, OnlineUtils.Never9999);
			Singleton<GameServerOnlineManager>.Instance.Send(65801u, PBSerializer.NSerialize(netMsg));
		}

		private void OnRsq0x010100(byte[] bytes)
		{
			UIAPI.CloseDoingWaitMessage("gameServer.login.c2s.Login");
			gameServer.login.s2c.Login login = PBSerializer.NDeserialize<gameServer.login.s2c.Login>(bytes);
			// Any nonzero code is a failure. The connection is closed, the room is cleared, the
			// home module is shown and the server's message is displayed.
			if (login.code != 0)
			{
				CloseConnectRoom();
				ClearCurRoom();
				DebugHelper.LogWarning("Room Login fail: {0}", login.code);
				Singleton<ModuleManager>.Instance.ShowModule("HomeModule");
				UIAPI.ShowWndMsgBoxAuotClose(login.msg);
			}
			// This is invoked on success and on failure alike, so subscribers must check the code.
			// On failure the connection is already closed by this point.
			OnRsqLoginEvent.Invoke(login.code);
		}

		private void OnRsq0x010102(byte[] bytes)
		{
			// The server config replaces the current one in the context.
			Singleton<RoomContextManager>.Instance.CurServerConfig = PBSerializer.NDeserialize<global::gameServer.login.s2c.ServerConfig>(bytes);
		}

		private void OnRsq0x010105(byte[] bytes)
		{
			global::gameServer.login.s2c.TableStatusList statusList = PBSerializer.NDeserialize<global::gameServer.login.s2c.TableStatusList>(bytes);
			Singleton<RoomContextManager>.Instance.SetTableStatusList(statusList);
			// The list is stored before the event fires, so subscribers read the new list.
			OnRsqTableStatusListEvent.Invoke();
		}

		private void OnRsq0x010106(byte[] bytes)
		{
			global::gameServer.login.s2c.UserInfo userInfo = PBSerializer.NDeserialize<global::gameServer.login.s2c.UserInfo>(bytes);
			DebugHelper.Log("OnRsq0x010106, <UserInfo> UserID: {0}, tableID {1}, chairID {2}, userStatus {3}, userScore {4}", userInfo.userID, userInfo.tableID, userInfo.chairID, userInfo.userStatus, userInfo.score);
			// A single user's record is updated, unlike the handler below, which sets the whole
			// viewport list at once.
			Singleton<RoomContextManager>.Instance.RefreshUserInfo(userInfo);
		}

		private void OnRsq0x010107(byte[] bytes)
		{
			global::gameServer.login.s2c.UserInfoViewPort userInfoViewPort = PBSerializer.NDeserialize<global::gameServer.login.s2c.UserInfoViewPort>(bytes);
			DebugHelper.Log("OnRsq0x010107, User count: {0}", userInfoViewPort.list.Count);
			Singleton<RoomContextManager>.Instance.SetUserInfoViewPort(userInfoViewPort);
		}

		private void OnRsq0x010109(byte[] bytes)
		{
			global::gameServer.login.s2c.Logout logout = PBSerializer.NDeserialize<global::gameServer.login.s2c.Logout>(bytes);
			DebugHelper.LogWarning("OnRsq0x010109, code: {0}", logout.code);
			// Subscribers are notified while the connection is still open. It is closed right
			// after.
			OnRsqLogoutEvent.Invoke(logout.code);
			CloseConnectRoom();
			UIAPI.CloseDoingWaitMessage("gameServer.login.c2s.Logout");
		}

		private void OnRsq0x010200(byte[] bytes)
		{
			UIAPI.CloseDoingWaitMessage("gameServer.table.c2s.UserSitDown");
			global::gameServer.table.s2c.UserSitDown userSitDown = PBSerializer.NDeserialize<global::gameServer.table.s2c.UserSitDown>(bytes);
			DebugHelper.Log("OnRsq0x010200, code : {0}, msg: {1}", userSitDown.code, userSitDown.msg);
			// Subscribers always get the code. Only a non-OK result also shows the server's
			// message to the user.
			OnRsqSitDownEvent.Invoke(userSitDown.code);
			if (global::gameServer.table.s2c.UserSitDown.RetCode.RC_OK != userSitDown.code)
			{
				UIAPI.ShowNotifyMessage(userSitDown.msg);
			}
		}

		private void OnRsq0x010201(byte[] bytes)
		{
			global::gameServer.table.s2c.UserStatus userStatus = PBSerializer.NDeserialize<global::gameServer.table.s2c.UserStatus>(bytes);
			DebugHelper.Log("OnRsq0x010201, userID {0}, tableID {1}, chairID {2}, userStatus {3}", userStatus.userID, userStatus.tableID, userStatus.chairID, userStatus.userStatus);
			// This handles status pushes for any user (sitting, standing and so on), not only the
			// local player.
			Singleton<RoomContextManager>.Instance.SetUserStatus(userStatus);
		}

		private void OnRsq0x010104(byte[] bytes)
		{
			gameServer.login.s2c.TableStatus tableStatus = PBSerializer.NDeserialize<gameServer.login.s2c.TableStatus>(bytes);
			DebugHelper.Log("OnRsq0x010104, {0}", tableStatus.tableID);
			// Each push carries one table, and the context updates that table alone.
			Singleton<RoomContextManager>.Instance.SetTableStatus(tableStatus);
		}

		private void OnRsq0x010204(byte[] bytes)
		{
			UIAPI.CloseDoingWaitMessage("gameServer.table.c2s.UserStandUp");
			global::gameServer.table.s2c.UserStandUp userStandUp = PBSerializer.NDeserialize<global::gameServer.table.s2c.UserStandUp>(bytes);
			DebugHelper.Log("OnRsq0x010204, code: {0}, msg : {1}", userStandUp.code, userStandUp.msg);
			// Unlike sit-down, a failed stand-up shows no message here. The code reaches the
			// subscribers only.
			OnRsqStandUpEvent.Invoke(userStandUp.code);
		}

		private void OnRsq0x01ff01(byte[] bytes)
		{
			global::gameServer.misc.s2c.UserScore userScore = PBSerializer.NDeserialize<global::gameServer.misc.s2c.UserScore>(bytes);
			DebugHelper.Log("OnRsq0x01ff01, userID: {0}, score: {1}", userScore.userID, userScore.score);
			// This listener is registered in AskLogin and removed only in CloseConnectRoom, not in
			// RemoveRoomInfoListeners.
			Singleton<RoomContextManager>.Instance.SetUserScore(userScore);
		}
	}
}
