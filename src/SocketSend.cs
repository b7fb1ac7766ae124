/*
 * Builds binary request packets for a game server and sends them, with one static method per
 * request type; each method takes the values to transmit as arguments. Each method follows the
 * same path. It writes an 8-byte header: a 2-byte message id, a 2-byte zero and a 4-byte body
 * length. It then appends the body, passes the whole array and the body length to
 * EncoderandDecoder.Encode_new, and hands the result to MySocket._myClient.Send. Every method
 * except SendMSG_51 first clears the shared SocketReceive.result flag. Numbers are written with
 * BitConverter, so they use the platform byte order; strings go out as UTF-8, usually behind an
 * int or short byte-count prefix. Nothing is sent when MySocket._myClient is null, only
 * SendMSG_6_version records that case, and no method waits for or returns a reply.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using LitJson;
using System.Security.Cryptography;

public class SocketSend
{

	/// <summary>
	/// Public and static, so any part of the program can read or set these flags; both start as
	/// true before any packet is built.
	/// </summary>
	public static bool isconnect = true;
	public static bool beatreturn = true;


	/// <summary>
	/// Sends message id 1 with a body of three fixed literals joined as raw UTF-8, with no length
	/// prefixes or separators, so the receiver can only split them by knowing their sizes. Trace:
	/// "1" is 1 byte, "test1" is 5 and "password" is 8, so dataLength is 14 and the array given to
	/// Encode_new is 8 + 14 = 22 bytes.
	/// </summary>
	public static void SendMSG1()
	{
		// Clears the shared receive flag before anything is built.
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
		
		// The first header field is the message id as a 2-byte short in the byte order reported by
		// BitConverter.IsLittleEndian; on a little-endian machine id 1 becomes bytes 01 00. Ids
		// must fit in a short, which every id in this class does.
		short number_1 = 1;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		// The second header field is a 2-byte short that every method in this class sets to zero.
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();

		string serverId = "1";
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(serverId));

		string userName = "test1";
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(userName));

		string password = "password"; 
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(password));
		// The length is counted once the body is complete but written before the body, so it sits
		// at packet offsets 4 to 7, between the two header shorts and the body.
		int dataLength = bodyBytes.Count;
		sendBytes.AddRange(BitConverter.GetBytes(dataLength));

		// The body starts at offset 8 in every packet this class builds.
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), dataLength);

		// With no client, the encoded packet is simply dropped: there is no log, no error and no
		// return value, so the caller cannot tell that nothing went out.
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Sends message id 2 with a body of one int fixed at 1, so packLength is 4 and the array given
	/// to Encode_new is 12 bytes.
	/// </summary>
	public static void SendMSG2()
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
		
		short number_1 = 2;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();

		int interval = 1;
		bodyBytes.AddRange(BitConverter.GetBytes(interval));
		// The body is counted only after its last field is added; adding a field after this line
		// would leave the length field short by that field's size.
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		
		// The body is copied in after the length field, which is the order every method here
		// keeps.
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// Body is two 4-byte ints, user id then type, giving 8 body bytes and 16 in total. For
	/// example, _userId 5 and _type 2 give the body bytes 05 00 00 00 02 00 00 00 on a
	/// little-endian machine.
	/// </summary>
	public static void SendMSG3(int _userId, int _type)
	{
		Debug.Log("SendMSG3  :   ID "+ _userId + "  type  "+ _type);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 3;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
	
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度

		// Header and body now form one array; nothing is encoded until the next step.
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	
	/// <summary>
	/// Body is two strings, each preceded by a 4-byte int holding its UTF-8 byte count rather than
	/// its character count. Example: a user name "ab" and password "xyz" give 4 + 2 + 4 + 3 = 13
	/// body bytes and 21 in total. A null argument makes Encoding.UTF8.GetBytes throw
	/// ArgumentNullException before anything is sent.
	/// </summary>
	public static void SendMSG4_ZhuCe(string _useName,string _passWord)
	{
		SocketReceive.result = false;
		//头
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 4;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		List<byte> bodyBytes = new List<byte>();
		// vs1 and vs2 are used only for the length prefixes; the bodies are appended from fresh
		// GetBytes calls that yield the same bytes, so each prefix matches the bytes right after
		// it.
		byte[] vs1 = System.Text.Encoding.UTF8.GetBytes(_useName);
		int length1 = vs1.Length;
		byte[] vs2 = System.Text.Encoding.UTF8.GetBytes(_passWord);
		int length2 = vs2.Length;
		
		// Each length is written directly before its string, so the receiver can read a prefix and
		// then exactly that many bytes.
		bodyBytes.AddRange (BitConverter.GetBytes (length1));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_useName));
		
		bodyBytes.AddRange(BitConverter.GetBytes(length2));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_passWord));
		
		Debug.LogError(" SendMSG4_ZhuCe    Zhaohao::: "+ length1 +" ：：_userId：   "+_useName+"    ::_passlength:::   "+length2);
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	

	/// <summary>
	/// Body is four ints in argument order, giving 16 body bytes and 24 in total. All four
	/// parameters are int, so swapping two arguments at a call site compiles but sends the values
	/// in the wrong slots.
	/// </summary>
	public static void SendMSG5(int _dataVersion, int _system, int _gameVersion, int _modeVersion)
	{
		Debug.Log("SendMSG5::::::_dataVersion:"+ _dataVersion +"    _system:"+ _system +"    _gameVersion:"+ _gameVersion +"   _modeVersion:"+_modeVersion);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 5;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		// The write order here defines the wire order; it must match the order the server reads.
		bodyBytes.AddRange(BitConverter.GetBytes(_dataVersion));
		bodyBytes.AddRange(BitConverter.GetBytes(_system));
		bodyBytes.AddRange(BitConverter.GetBytes(_gameVersion));
		bodyBytes.AddRange(BitConverter.GetBytes(_modeVersion));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	
	/// <summary>
	/// Sends id 6 with a body of a single 2-byte short set to 1, so packLength is 2 and the array
	/// is 10 bytes. It is the only body here that consists of one short.
	/// </summary>
	public static void SendMSG_6_version()
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 6;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		// A short rather than an int is what makes this body 2 bytes instead of 4.
		short usedRMB = 1;
		bodyBytes.AddRange(BitConverter.GetBytes(usedRMB));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
	
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);

		// This is the only method that reacts to a missing client other than by doing nothing.
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
		else
		{
			// Records a fixed error code through ErrorRecord.Record; the packet itself is still
			// discarded.
			ErrorRecord.Record("20130808513"); 
		}
		// Logged whether or not the packet went out.
		Debug.Log("SendMSG_6_version"); 
	}

	/// <summary>
	/// Body is two strings, each preceded by a 2-byte short length instead of the 4-byte int used
	/// by SendMSG4_ZhuCe, so the receiver must read a short before each string. Example: "ab" and
	/// "xyz" give 2 + 2 + 2 + 3 = 9 body bytes and 17 in total.
	/// </summary>
	public static void SendMSG_7_login(string _userName, string _Password)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 7;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		List<byte> bodyBytes = new List<byte>();
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_userName);
		// The short cast is unchecked by default, so a UTF-8 length above 32767 wraps to a wrong
		// or negative prefix while the full bytes are still appended.
		short length1=(short)v1.Length;

		byte[] v2 = System.Text.Encoding.UTF8.GetBytes(_Password);
		short length2 = (short)v2.Length;

		// BitConverter.GetBytes on a short yields 2 bytes, which is what makes these prefixes 2
		// bytes wide.
		bodyBytes.AddRange(BitConverter.GetBytes(length1));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_userName));

		bodyBytes.AddRange(BitConverter.GetBytes(length2));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_Password));
		
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	
	/// <summary>
	/// Body is a single int, the player id, so it is 4 body bytes and 12 in total.
	/// </summary>
	public static void SendMSG_8_RMB(int _playerID)
	{
		Debug.Log("SendMSG_8  :::"+_playerID);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 8;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		
		bodyBytes.AddRange(BitConverter.GetBytes(_playerID));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// Body is a short-prefixed UTF-8 name followed by three ints: picture id, account id and
	/// server id. Example: a 4-byte name gives 2 + 4 + 12 = 18 body bytes and 26 in total; the
	/// three ints start right after the name, so their offsets move with the name's byte count.
	/// </summary>
	public static void SendMSG_9_login(string _userName,int _picId,int _accountId,int _sevreId)
	{
		Debug.LogError("     MSG9 :::::        "+_userName+"         "+_picId+"     "+_sevreId);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 9;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		Debug.Log("SendMSG_9_login");
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_userName);
		// Same unchecked short cast as SendMSG_7_login: lengths above 32767 wrap.
		short length1=(short)v1.Length;
	
		bodyBytes.AddRange(BitConverter.GetBytes(length1));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_userName)); 
		// The ints follow the name immediately, with no padding or alignment.
		bodyBytes.AddRange(BitConverter.GetBytes(_picId));
		bodyBytes.AddRange(BitConverter.GetBytes(_accountId));
		bodyBytes.AddRange(BitConverter.GetBytes(_sevreId));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	
	/// <summary>
	/// Body is four ints, in the order car, user, location, id, giving 16 body bytes and 24 in
	/// total.
	/// </summary>
	public static void SendMSG_12_main(int _carId,int _userId,int _locationId ,int _id)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 12;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange(BitConverter.GetBytes(_carId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_locationId));
		bodyBytes.AddRange(BitConverter.GetBytes(_id));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度

		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body starts with the 8-byte long mission id, then three ints, and carries four more ints
	/// only when _type is 9, so its size depends on the type.
	/// </summary>
	public static void SendMSG_10_InGame(long _messionId,int _userId,int _type,int _uId,int _f1Id,int _fd1Id,int _f2Id,int _fd2Id)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 10;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		// GetBytes on a long writes 8 bytes, so _userId starts at body offset 8 rather than 4.
		bodyBytes.AddRange (BitConverter.GetBytes (_messionId));
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_uId));
		// The four extra ids are appended only for type 9; for any other type they are left out of
		// the packet but still appear in the log below. Trace: type 9 gives 8 + 12 + 16 = 36 body
		// bytes and 44 in total, while any other type gives 20 and 28. packLength follows the
		// branch because it is counted afterwards.
		if (_type == 9)
		{
			bodyBytes.AddRange (BitConverter.GetBytes (_f1Id));
			bodyBytes.AddRange (BitConverter.GetBytes (_fd1Id));
			bodyBytes.AddRange (BitConverter.GetBytes (_f2Id));
			bodyBytes.AddRange (BitConverter.GetBytes (_fd2Id));
		}
		Debug.Log("SendMSG_10_InGame     _messionId:    "+_messionId+"_userId:    "+_userId+"_type:    "+_type+"_uId:    "+_uId+"  _f1Id:"+_f1Id+"   _fd1Id:"+_fd1Id+"  _f2Id:"+_f2Id+"  _fd2Id:"+_fd2Id);

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度

		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is three bag ids then the role id, all ints, giving 16 body bytes and 24 in total.
	/// </summary>
	public static void SendMSG_13_compouse(int bagId1, int bagId2, int bagId3, int roleID)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 13;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		
		bodyBytes.AddRange(BitConverter.GetBytes(bagId1));
		bodyBytes.AddRange(BitConverter.GetBytes(bagId2));
		bodyBytes.AddRange(BitConverter.GetBytes(bagId3));
		bodyBytes.AddRange(BitConverter.GetBytes(roleID));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body mixes widths: three ints, two shorts, five ints, two int-prefixed UTF-8 strings and a
	/// final int. The offset of every field after the first string depends on the strings' byte
	/// counts.
	/// </summary>
	public static void SendMSG_11_Result(int _gameId,int _userId,int _millisecond,short _type,short _order,int _killNum,int _GunNum,int _Mingzhong,int _ScoreNum ,int _dipanId,string _mession,string _skill,int _UsedAuto)
	{
		Debug.Log("SendMSG_11    _gameId::"+_gameId+"   _userId::"+_userId+"    _millisecond::"+_millisecond+"   _type::"+_type+"   _order::"+_order+"   _killNum::"+_killNum+"  _GunNum::"+_GunNum+"  _Mingzhong::"+_Mingzhong+"   _ScoreNum::"+_ScoreNum+"   _dipanId::"+_dipanId+" _mession： "+_mession+" _skill:  "+_skill+" _UsedAuto:"+_UsedAuto);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 = 11;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0; 
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		// These arrays are measured for the prefixes; the strings are encoded again when appended,
		// giving identical bytes. A null _mession or _skill throws here before anything is sent.
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_mession);
		int length1=v1.Length;
		
		byte[] v2 = System.Text.Encoding.UTF8.GetBytes(_skill);
		int length2 = v2.Length;
		
		bodyBytes.AddRange(BitConverter.GetBytes(_gameId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_millisecond));
		// _type and _order are shorts, so they take 2 bytes each; after them the body holds 12 + 4
		// = 16 bytes and _killNum starts at offset 16.
		bodyBytes.AddRange(BitConverter.GetBytes(_type));
		bodyBytes.AddRange(BitConverter.GetBytes(_order));
		bodyBytes.AddRange(BitConverter.GetBytes(_killNum));
		bodyBytes.AddRange(BitConverter.GetBytes(_GunNum));
		bodyBytes.AddRange(BitConverter.GetBytes(_Mingzhong));
		bodyBytes.AddRange(BitConverter.GetBytes(_ScoreNum));
		bodyBytes.AddRange(BitConverter.GetBytes(_dipanId));
		// The fixed fields total 3×4 + 2×2 + 5×4 = 36 bytes. With _mession "ab" and _skill "s",
		// the body is 36 + 4 + 2 + 4 + 1 + 4 = 51 bytes and the packet is 59.
		bodyBytes.AddRange(BitConverter.GetBytes(length1));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_mession));
		bodyBytes.AddRange(BitConverter.GetBytes(length2));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_skill));
		// _UsedAuto comes after the skill bytes, so it has no fixed offset; the receiver must read
		// both strings to find it.
		bodyBytes.AddRange(BitConverter.GetBytes(_UsedAuto));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is server id then account id, giving 8 body bytes and 16 in total.
	/// </summary>
	public static void SendMSG_14_main(int _serverId,int _accountId)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG_14_main        "+_serverId+"       "+_accountId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 14;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_serverId));
		bodyBytes.AddRange (BitConverter.GetBytes (_accountId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, packs id and type, giving 12 body bytes and 20 in total.
	/// </summary>
	public static void SendMSG_17_Drama(int _userId,int _packsId,int _type)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 17;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_packsId));

		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is an int-prefixed UTF-8 name followed by user id, type and page. Example: a 3-byte
	/// name gives 4 + 3 + 12 = 19 body bytes and 27 in total. A null _name throws in GetBytes
	/// before sending.
	/// </summary>
	public static void SendMSG_18(string _name,int _userId,int _type,int _page)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 18;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		byte[] v1 = System.Text.Encoding.UTF8.GetBytes(_name);
		int length1 = v1.Length;
		Debug.Log("好友18:     name:"+ _name +"   userId: "+_userId+"    type:"+_type+"   page:"+_page);
		// The prefix is the encoded byte count from v1, matching the bytes appended next.
		bodyBytes.AddRange (BitConverter.GetBytes (length1));
		
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_name));
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_page));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, friend id and type, 12 bytes; the layout is the same as SendMSG_17_Drama,
	/// and only the message id tells them apart.
	/// </summary>
	public static void SendMSG_19_Drama(int _userId,int _friendId,int _type)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 19;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		Debug.Log(_friendId+":删除好友的ID");
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_friendId));

		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is a short-prefixed UTF-8 message, then friend id, then user id. Friend comes before
	/// user here, the reverse of SendMSG_19_Drama. Example: a 5-byte message gives 2 + 5 + 8 = 15
	/// body bytes and 23 in total.
	/// </summary>
	public static void SendMSG_20_Drama(string _message,int _friendId,int _userId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 20;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2)); 

		//包体
		List<byte> bodyBytes = new List<byte>();
		byte[] v1 = System.Text.Encoding.UTF8.GetBytes(_message);
		// The unchecked short cast wraps for messages over 32767 UTF-8 bytes, as in
		// SendMSG_7_login.
		short length1 = (short)v1.Length;
		Debug.Log("消息长度："+length1 +"  消息："+_message+"  对方ID："+_friendId+"  玩家ID："+_userId);
		bodyBytes.AddRange (BitConverter.GetBytes (length1));

		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_message));
		
		bodyBytes.AddRange (BitConverter.GetBytes (_friendId));
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Sends id 21 with three ints: user, type and page. SendMSG_21 further down writes the same id
	/// with the same three-int layout, so the two produce identical bytes for the same arguments.
	/// </summary>
	public static void SendMSG_21_Drama(int _userId,int _type,int _page)
	{
		Debug.Log("SendMSG_21_Drama:::::::"+_userId+"__"+_type+"__"+_page);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 21;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_page));
		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is message id then user id, giving 8 body bytes and 16 in total.
	/// </summary>
	public static void SendMSG_22_Drama(int _messageId,int _userId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 22;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_messageId));
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is item id then user id, item first, giving 8 body bytes and 16 in total.
	/// </summary>
	public static void SendMSG_23_gunBuy(int _itemId,int _userId)
	{
		Debug.Log("sendMSG_23:  itemId:"+_itemId+"  _userID: "+_userId);
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();
	
		short number_1 =23;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		
		bodyBytes.AddRange(BitConverter.GetBytes(_itemId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then type, 8 bytes.
	/// </summary>
	public static void SendMSG_24_Mall(int _userId,int _type)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG_24_Mall");
		List<byte> sendBytes = new List<byte>();

		short number_1 = 24;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then _userDramaID, 8 bytes.
	/// </summary>
	public static void SendMSG_25_Drama(int _userId,int _userDramaID)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 25;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_userDramaID));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the user id alone: 4 body bytes, 12 in total.
	/// </summary>
	public static void SendMSG_26_Chengjiu(int _userId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 26;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange (BitConverter.GetBytes (_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is _id3, user id and location id, 12 bytes.
	/// </summary>
	public static void SendMSG_27_Xilian(int _id3,int _userId,int _locationId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 27;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();

		bodyBytes.AddRange(BitConverter.GetBytes(_id3));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_locationId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the same three ints as SendMSG_27_Xilian in the same order, plus a trailing skill
	/// id: 16 bytes, 24 in total.
	/// </summary>
	public static void SendMSG_28_JingLian(int _id3,int _userId,int _locationId,int _skillId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 28;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		Debug.Log("28号接口：   "+_id3+"     "+_userId+"    "+_locationId+"    "+_skillId);
		bodyBytes.AddRange(BitConverter.GetBytes(_id3));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_locationId));
		bodyBytes.AddRange(BitConverter.GetBytes(_skillId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then item id, the reverse of SendMSG_23_gunBuy's item-then-user order.
	/// </summary>
	public static void SendMSG_29_daoju(int _userId,int _itemId)
	{
		SocketReceive.result = false;
		List<byte> sendBytes = new List<byte>();

		short number_1 = 29;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		Debug.Log("28号接口：   "+_userId+"    "+_itemId);
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_itemId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, gun id and type, 12 bytes; same width as SendMSG_30_gunEquip, which differs
	/// only in its id and third field.
	/// </summary>
	public static void SendMSG_31_gunLevelup(int _userId,int _gunId,int _type)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG_31_gunlevel::::::userId:"+_userId+"  gunId:"+_gunId+"  type:"+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 31;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_gunId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, gun id and location id, 12 bytes.
	/// </summary>
	public static void SendMSG_30_gunEquip(int _userId,int _gunId,int _locationId)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG_30_gunThuanl::::::userId:"+_userId+"  gunId:"+_gunId+"  location:"+_locationId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 30;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_gunId));
		bodyBytes.AddRange(BitConverter.GetBytes(_locationId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is gun id first, then user id, 8 bytes.
	/// </summary>
	public static void SendMSG_32_gunSell(int _gunId,int _userId)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG_32_sell::::::userId:"+_userId+"  gunId:"+_gunId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 32;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange(BitConverter.GetBytes(_gunId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;

		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <param name="type">类型</param>
	/// <param name="SearchStr">搜索的字符</param>
	public static void SendMSG33_TeamRank(int type,string SearchStr,int _pageNum)
	{
		// Body is an int type, an int-prefixed UTF-8 search string and an int page number.
		// Example: a 6-byte search string gives 4 + 4 + 6 + 4 = 18 body bytes and 26 in total. The
		// page number follows the string, so its offset moves with the string's byte count. A null
		// SearchStr throws in GetBytes.
		SocketReceive.result = false;
		Debug.Log("SendMSG33_TeamRanke::::::_pageNum::::      "+_pageNum);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 33;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		byte[] v1 = System.Text.Encoding.UTF8.GetBytes(SearchStr);
		int length1 = v1.Length;
		
		Debug.Log("搜索:  "+ _pageNum +"  "+type+"    "+length1+"    "+SearchStr);
		
		bodyBytes.AddRange (BitConverter.GetBytes (type));
		
		// The prefix carries the encoded byte count, so multi-byte characters are counted
		// correctly.
		bodyBytes.AddRange (BitConverter.GetBytes (length1));
		
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(SearchStr));
		bodyBytes.AddRange (BitConverter.GetBytes (_pageNum));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is five ints: city, user, team, type and page, giving 20 body bytes and 28 in total.
	/// </summary>
	public static void SendMSG34_citylist(int _cityId,int _userId,int _teamID,int _type,int _page)
	{
		SocketReceive.result = false;
		Debug.Log("SendMSG34_citylist::::::_pageNum::::     城市:  "+ _cityId +"  "+_userId+"    "+_teamID+"  "+_type+"  "+_page);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 34;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
	   
		bodyBytes.AddRange (BitConverter.GetBytes (_cityId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_teamID)); 
		bodyBytes.AddRange(BitConverter.GetBytes(_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_page));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <param name="_type"> 1 查看 2 退出队伍 3 3解散队伍 4 推荐</param>
	public static void SendMSG35_Team(int _userId,int _type,int _TeamId)
	{
		// Body is user id, type and team id, 12 bytes; the type values listed above are passed
		// through unchecked.
		SocketReceive.result = false;
		Debug.Log("MSG35_userId::::::_type::::     _TeamId:::  "+_userId +"  "+ _type +"    "+_TeamId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 35;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_TeamId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <param name="NameStr">队伍的名字</param>
	public static void SendMSG36_TeamName(int _userId,string NameStr)
	{
		// Body is the user id, then an int-prefixed UTF-8 team name, with nothing after the name.
		// Example: a 4-byte name gives 4 + 4 + 4 = 12 body bytes and 20 in total.
		SocketReceive.result = false;
		
		List<byte> sendBytes = new List<byte>();

		short number_1 = 36;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		byte[] v1 = System.Text.Encoding.UTF8.GetBytes(NameStr);
		int length1 = v1.Length;
		
		Debug.Log("MSG36创建:  "+_userId +"      "+ length1 +"    "+NameStr);
		
		// Here the user id comes before the length prefix, so the string starts at body offset 8.
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		
		bodyBytes.AddRange (BitConverter.GetBytes (length1));
		
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(NameStr)); 

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the user's team id then the user id, 8 bytes.
	/// </summary>
	public static void SendMSG37_MyTeam(int _userTeamId,int _userId)
	{
		SocketReceive.result = false;
		
		Debug.Log("MSG37:::::_userTeamId::  "+_userTeamId+"               "+_userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 37;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userTeamId));
		
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
 
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the sending user's id, the target user id and type, 12 bytes.
	/// </summary>
	public static void SendMSG38_Team(int _FromuserId,int _userId,int _type)
	{
		SocketReceive.result = false;
		
		Debug.Log("MSG38:::::::::_FromuserId::::::_userId:: "+_FromuserId+"  "+_userId+"               "+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 38;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_FromuserId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type)); 

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then friend id, 8 bytes.
	/// </summary>
	public static void SendMSG40_Team(int _userId,int _FriendId)
	{
		SocketReceive.result = false;
		Debug.Log("MSG40::::::::::_userId::::_FriendId::: "+_userId+"  "+_FriendId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 40;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_FriendId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is _dipanId, team id, user id and type, 16 bytes and 24 in total.
	/// </summary>
	public static void SendMSG41_TiaoZhan(int _dipanId,int _teamId,int _userId,int _type)
	{
		SocketReceive.result = false;
		Debug.Log("MSG41:::::::::::: "+_dipanId+"  "+_teamId+"  "+_userId+"  "+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 41;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_dipanId));
		bodyBytes.AddRange(BitConverter.GetBytes(_teamId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type)); 

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is team id, user id and city id, 12 bytes.
	/// </summary>
	public static void SendMSG42_Reward(int _teamId,int _userId,int _cityId)
	{
		SocketReceive.result = false;
		Debug.Log("MSG42::::::::::_userId::::_teamId::: "+_teamId+"  "+_userId+"     "+_cityId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 42;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_teamId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_cityId)); 

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the user id alone, 4 bytes.
	/// </summary>
	public static void SendMSG43_Power(int _userId)
	{
		SocketReceive.result = false;
		Debug.Log("MSG42::::::::::_userId:::"+_userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 43;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is team, user and city ids in the same order as SendMSG42_Reward, plus a fourth int
	/// _iii, 16 bytes. The log omits _iii.
	/// </summary>
	public static void SendMSG44(int _teamId ,int _userId,int _cityId,int _iii)
	{
		SocketReceive.result = false;
		Debug.Log("MSG44::::::::::_userId::::_teamId::: "+_teamId+"  "+_userId+"     "+_cityId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 44;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		 
		bodyBytes.AddRange (BitConverter.GetBytes (_teamId));
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));

		bodyBytes.AddRange(BitConverter.GetBytes(_cityId));
		bodyBytes.AddRange(BitConverter.GetBytes(_iii));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, type and page number, 12 bytes.
	/// </summary>
	public static void SendMSG45(int _userId,int _type,int _pageNum)
	{
		SocketReceive.result = false;
		Debug.Log("MSG45::::::::::_userId::::  "+_userId+"     _pageNum:::"+_pageNum);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 45;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type));
		bodyBytes.AddRange(BitConverter.GetBytes(_pageNum));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 广告的协议
	/// </summary>
	public static void SendMSG46(string _uid)
	{
		// Body is a 4-byte length followed by the UTF-8 bytes of _uid. Example: a 10-character
		// ASCII id gives 4 + 10 = 14 body bytes and 22 in total.
		SocketReceive.result = false;
		// Reading _uid.Length on a null _uid throws NullReferenceException here, after the receive
		// flag has already been cleared and before any packet exists.
		int _length = _uid.Length;
		Debug.Log("MSG46::::::::::_length::::  "+_length+"     _uid:::"+_uid);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 46;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_length));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_uid));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then item id, 8 bytes.
	/// </summary>
	public static void SendMSG47(int _userId,int _itemId)
	{
		SocketReceive.result = false;
		Debug.Log("MSG47::::::::::_userId::::  "+_userId+"     _itemId:::"+_itemId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 47;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		  
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_itemId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is the user id alone, 4 bytes.
	/// </summary>
	public static void SendMSG48(int _userId)
	{
		SocketReceive.result = false;
		Debug.Log("MSG48::::::::::_userId::::  "+_userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 48;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 查看对方的枪械
	/// </summary>
	public static void SendMSG70(int _userId,int _gunId)
	{
		// Body is the user id then gun id, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("MSG70::::::::::_userId::::  "+_userId+"  _gunId  "+_gunId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 70;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_gunId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 查看对方的枪械
	/// </summary>
	public static void SendMSG71(int _userId,int _gunId,int _location)
	{
		// Body is the same two ints as SendMSG70 plus a location, 12 bytes.
		SocketReceive.result = false;
		Debug.Log("MSG71::::::::::_userId::::  "+_userId+"  _gunId  "+_gunId+"  _location "+_location);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 71;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_gunId));
		bodyBytes.AddRange(BitConverter.GetBytes(_location));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);

		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	//登陆之前发送cid
	public static void SendMSG_100(string _Chuanhao)
	{
		// Body is a 4-byte length followed by the UTF-8 bytes of _Chuanhao. Example: a
		// 15-character ASCII value gives 4 + 15 = 19 body bytes and 27 in total.
		SocketReceive.result = false;
		// _Chuanhao.Length throws NullReferenceException on null, so a null argument stops the
		// method here.
		int _chuanhaolength = _Chuanhao.Length;
	 
		Debug.Log(_chuanhaolength+"  SendMSG_100::::     "+_Chuanhao);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 100;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();  
		bodyBytes.AddRange (BitConverter.GetBytes (_chuanhaolength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_Chuanhao));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is four strings, each behind a 4-byte prefix taken from its encoded array. Example:
	/// byte counts 15, 4, 7 and 5 give 4×4 + 31 = 47 body bytes and 55 in total. A null in any
	/// argument throws in GetBytes before anything is built.
	/// </summary>
	public static void SendMSG_101(string _Chuanhao,string _name,string _system,string _banbenhao)
	{
		SocketReceive.result = false;
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_Chuanhao);
		byte[] v2=System.Text.Encoding.UTF8.GetBytes(_name);
		byte[] v3=System.Text.Encoding.UTF8.GetBytes(_system);
		byte[] v4=System.Text.Encoding.UTF8.GetBytes(_banbenhao);
		
		int _chuanhaolength=v1.Length;
		int _nameLength=v2.Length;
		int _systemLength=v3.Length;
		int _banbenhaoLength=v4.Length;
		
		Debug.Log("  SendMSG_101::::     "+_chuanhaolength+"串号："+_Chuanhao+"     "+_nameLength+"注册名："+_name+"     "+_systemLength+"系统名称："+_system+"      "+_banbenhaoLength+"系统版本："+_banbenhao);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 101;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();  
		
		// Each prefix is written directly before its own string, so the order of the four pairs
		// here is the order the receiver reads them.
		bodyBytes.AddRange (BitConverter.GetBytes (_chuanhaolength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_Chuanhao));
		bodyBytes.AddRange (BitConverter.GetBytes (_nameLength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_name));
		bodyBytes.AddRange (BitConverter.GetBytes (_systemLength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_system));
		bodyBytes.AddRange (BitConverter.GetBytes (_banbenhaoLength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_banbenhao));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is a 4-byte UTF-8 byte count followed by the bytes of _uuid. A null _uuid throws in
	/// GetBytes.
	/// </summary>
	public static void SendMSG_102(string _uuid)
	{
		SocketReceive.result = false;
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_uuid);
		int _uuidLength=v1.Length;
		
		Debug.Log("  SendMSG_102::::     UID："+ _uuid);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 102;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();  
		bodyBytes.AddRange (BitConverter.GetBytes (_uuidLength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_uuid));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then type, 8 bytes.
	/// </summary>
	public static void SendMSG_103(int _userId,int _type)
	{
		SocketReceive.result = false;
		
		Debug.Log("  SendMSG_103::::     UID："+ _userId+"   类别："+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 103;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();  
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_type));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// IOS用户名的协议
	/// </summary>
	public static void SendMSG_104(string _uuid)
	{
		// The body is laid out exactly as in SendMSG_102, an int byte count and then the UTF-8
		// bytes; only the message id 104 differs.
		SocketReceive.result = false;
		byte[] v1=System.Text.Encoding.UTF8.GetBytes(_uuid);
		int _uuidLength=v1.Length;
		
		Debug.Log("  SendMSG_104::::     UID："+ _uuid);
		List<byte> sendBytes = new List<byte>();
		
		short number_1 = 104;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));
		
		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();  
		bodyBytes.AddRange (BitConverter.GetBytes (_uuidLength));
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_uuid));
		
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 查看斗志 任务 信息
	/// </summary>
	public static void SendMSG_301(int _userId,int _page)
	{
		// Body is user id then page, 8 bytes; id 301 still fits in the 2-byte short header field.
		SocketReceive.result = false; 
		Debug.Log("  SendMSG_301::::     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 301;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange(BitConverter.GetBytes(_page));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id, the _num count and friend id, 12 bytes.
	/// </summary>
	public static void SendMSG_302(int _userId,int _num,int _friendId)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_302     UID："+ _userId +"  need: "+_num+"   _friendID:  "+ _friendId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 302;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_num));
		bodyBytes.AddRange (BitConverter.GetBytes (_friendId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Body is user id then mission id, 8 bytes.
	/// </summary>
	public static void SendMSG_303(int _userId,int _missionID)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_303     UID："+ _userId +"  _missionID: "+ _missionID);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 303;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_missionID));
		 
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// Produces the same message id 21 and the same user, type, page layout as SendMSG_21_Drama, so
	/// either method can be used for the same request.
	/// </summary>
	public static void SendMSG_21(int _userId,int _myType, int _pageNum)
	{
		SocketReceive.result = false;
		Debug.Log(" 检查是否有新的消息  SendMSG_21     UID："+ _userId+":"+_myType+":"+_pageNum);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 21;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange(BitConverter.GetBytes(_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_myType));
		bodyBytes.AddRange (BitConverter.GetBytes (_pageNum));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	} 
	
	/// <summary>
	/// Body is user id then _MsgID, 8 bytes and 16 in total.
	/// </summary>
	public static void SendMSG_106(int _userId,int _MsgID)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_106     UID："+ _userId+"  MsgID:"+_MsgID);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 106;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_MsgID));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 消灭机器人获取兵营
	/// </summary>
	public static void SendMSG_120(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_120     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 120;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 清障碍
	/// </summary>
	public static void SendMSG_121(int _userId,int _buildId,int _x,int _y)
	{
		// Body is user id, building id, x and y, 16 bytes and 24 in total; x and y are plain ints
		// with no range check.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_121     UID："+ _userId+" _buildId: "+_buildId+" _x: "+_x+"  _y: "+_y);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 121;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_buildId));
		bodyBytes.AddRange (BitConverter.GetBytes (_x));
		bodyBytes.AddRange (BitConverter.GetBytes (_y));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 宝箱解锁
	/// </summary>
	public static void SendMSG_122(int _userId,int _id,int _x,int _y)
	{
		// Same four-int layout as SendMSG_121, with _id in the second slot.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_122    UID："+ _userId+" _buildId: "+_id+" _x: "+_x+"  _y: "+_y);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 122;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_id));
		bodyBytes.AddRange (BitConverter.GetBytes (_x));
		bodyBytes.AddRange (BitConverter.GetBytes (_y));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 宝箱解锁
	/// </summary>
	public static void SendMSG_123(int _userId,int _id)
	{
		// Body is user id then _id, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_123    UID："+ _userId+" _buildId: "+_id);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 123;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_id));
		 
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 宝箱开启
	/// </summary>
	public static void SendMSG_124(int _userId,int _id)
	{
		// Same layout as SendMSG_123; only the id, 124, differs.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_124    UID："+ _userId+" _buildId: "+_id);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 124;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_id));
		 
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	///  解锁 开启 开启获得  战纹镶嵌  枪械镶嵌
	/// </summary>
	public static void SendMSG_125(int _userId,int _id,int _type)
	{
		// Body is user id, _id and type, 12 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_125    UID："+ _userId+" _buildId: "+_id+" _type: "+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 125;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_id));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 拉取对战玩家信息 好友聊天分享
	/// </summary>
	public static void SendMSG_60(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_60   UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 60;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	//关卡开启的协议
	public static void SendMSG_127(int _userId,int _levelNum)
	{
		// Body is user id then level number, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_127     UID："+ _userId+" _levelNum: "+_levelNum);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 127;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_levelNum));
		//包头 
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	//生产单位信息
	public static void SendMSG_67(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_67     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 67;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 枪械升级:3000213
	/// </summary>
	public static void SendMSG_65(int _userId,int _gunId)
	{
		// Body is user id then gun id, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_65   UID："+ _userId +"   Gunid:"+_gunId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 65;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_gunId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 爱心值
	/// </summary>
	public static void SendMSG_51( int _userId, int _MsgID)
	{
		// This method never assigns SocketReceive.result, so the flag keeps whatever value it had
		// before; the body, user id then _MsgID, has the same shape as SendMSG_106.
		Debug.Log("  SendMSG_51     UID："+ _userId+"  MsgID:"+_MsgID);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 51;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));

		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_MsgID));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 杀死boss后的支线战区
	/// </summary>
	public static void SendMSG_602(int _userId)
	{
		// Body is the user id alone. 602 is 0x025A, so on a little-endian machine the id field is
		// bytes 5A 02, and both bytes matter to the receiver.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_602     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 602;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// Body is user id then _dipanId, 8 bytes.
	/// </summary>
	public static void SendMSG_603(int _userId,int _dipanId)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_603     UID："+ _userId +"  dipanID: "+_dipanId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 603;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_dipanId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// Same user id and _dipanId layout as SendMSG_603; only id 605 differs.
	/// </summary>
	public static void SendMSG_605(int _userId,int _dipanId)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_605     UID："+ _userId +"  dipanID: "+_dipanId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 605;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_dipanId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// Same layout as SendMSG_603 and SendMSG_605, with id 606.
	/// </summary>
	public static void SendMSG_606(int _userId,int _dipanId)
	{
		SocketReceive.result = false;
		Debug.Log("  SendMSG_606     UID："+ _userId +"  dipanID: "+_dipanId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 606;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_dipanId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 军事系统列表
	/// </summary>
	public static void SendMSG_52(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_52     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 52;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	} 

	/// <summary>
	/// 军事系统列表
	/// </summary>
	public static void SendMSG_53(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_53     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 53;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 武器矿
	/// </summary>
	public static void SendMSG_54(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_54     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 54;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 矿石升级与解锁
	/// </summary>
	public static void SendMSG_56(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_56     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 56;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 收获武器矿
	/// </summary>
	public static void SendMSG_57(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_57     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 57;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}
	
	/// <summary>
	/// 物品矿申请与否
	/// </summary>
	public static void SendMSG_58(int _userId,int _type,int _itemId)
	{
		// Body is user id, type and item id, 12 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_58     UID："+ _userId +"  _type:  "+_type+"  _itemId: "+_itemId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 58;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		bodyBytes.AddRange (BitConverter.GetBytes (_itemId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 武器矿申请信息
	/// </summary>
	public static void SendMSG_59(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_59     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 59;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 军事系统列表
	/// </summary>
	public static void SendMSG_126(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_126     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 126;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 军事系统列表
	/// </summary>
	public static void SendMSG_61(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_61     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 61;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 军事系统列表 p62006:主城暴击与闪避技能开启
	/// </summary>
	public static void SendMSG_62(int _userId,int _skillId,int _count)
	{
		// Body is user id, skill id and count, 12 bytes and 20 in total.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_62     UID："+_userId +" skillID:"+ _skillId+" cunt:"+_count);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 62;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_skillId));
		bodyBytes.AddRange (BitConverter.GetBytes (_count));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 军事系统
	/// </summary>
	public static void SendMSG_64(int _userId,int _skillId,int _location)
	{
		// Body is user id, skill id and location, 12 bytes; the log prints only the user id.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_64     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 64;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_skillId));
		bodyBytes.AddRange (BitConverter.GetBytes (_location));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 制造墙协议
	/// </summary>
	public static void SendMSG_72(int _userId,int _buildingId,int _MMid)
	{
		// Body is user id, building id and _MMid, 12 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_72     UID："+ _userId +"  buildingId:" +_buildingId+" MM:"+_MMid);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 72;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_buildingId));
		bodyBytes.AddRange (BitConverter.GetBytes (_MMid));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 制造墙状态
	/// </summary>
	public static void SendMSG_74(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_74     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 74;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	} 

	/// <summary>
	/// 制造墙升级保存
	/// </summary>
	public static void SendMSG_75(int _userId,int _gunId)
	{
		// Body is user id then gun id, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_75     UID："+ _userId+"  gunId  "+_gunId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 75;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_gunId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 制造墙解锁主题
	/// </summary>
	public static void SendMSG_73(int _userId,int _debrisId,int _tagDebId,int _count)
	{
		// Body is user id, _debrisId, _tagDebId and count, 16 bytes and 24 in total.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_73     UID："+ _userId +"  _debrisId:  "+_debrisId+"  _tagDebId:  "+_tagDebId+"  _count:  "+_count);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 73;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_debrisId));
		bodyBytes.AddRange (BitConverter.GetBytes (_tagDebId));
		bodyBytes.AddRange (BitConverter.GetBytes (_count));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 制造墙状态
	/// </summary>
	public static void SendMSG_66(int _userId)
	{
		// Body is the user id alone, 4 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_66     UID："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 66;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 解锁墙面
	/// </summary>
	public static void SendMSG_76(int _userId,int _count)
	{
		// Body is user id then count, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG_76     UID："+ _userId+"  _count:  "+_count);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 76;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_count));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 副本胜利主要加载
	/// </summary>
	public static void SendMSG16(int _userId,int _jindu,int _type)
	{
		// Body is user id, _jindu and type, 12 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG16     UID："+ _userId+"  _jindu:  "+_jindu+"  _type:  "+_type);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 16;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_jindu));
		bodyBytes.AddRange (BitConverter.GetBytes (_type));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 制造墙状态
	/// </summary>
	public static void SendMSG81(int _userId,int _gunid)
	{
		// Body is user id then gun id, 8 bytes.
		SocketReceive.result = false;
		Debug.Log("  SendMSG81     _userId："+ _userId+"  _gunid:  "+_gunid);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 81;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		bodyBytes.AddRange (BitConverter.GetBytes (_gunid));
		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 领取cdk码
	/// </summary>
	public static void SendMSG80(int _userId,string _cdk)
	{
		// Body is the user id, then an int-prefixed UTF-8 code. Example: an 8-byte code gives 4 +
		// 4 + 8 = 16 body bytes and 24 in total. A null _cdk throws in GetBytes before sending.
		SocketReceive.result = false;
		
		Debug.Log("  SendMSG80     _userId："+ _userId+"  _cdk:  "+_cdk);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 80;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>();
		byte[] v1 = System.Text.Encoding.UTF8.GetBytes(_cdk);
		int length1 = v1.Length;
	
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));
		// The prefix is the encoded byte count from v1, so it matches the bytes appended next.
		bodyBytes.AddRange (BitConverter.GetBytes (length1));
		
		bodyBytes.AddRange(Encoding.UTF8.GetBytes(_cdk));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}

	/// <summary>
	/// 获取系统公告
	/// </summary>
	public static void SendMSG84(int _userId)
	{
		// Body is the user id alone, 4 bytes and 12 in total.
		SocketReceive.result = false;
		Debug.Log("  SendMSG84     _userId："+ _userId);
		List<byte> sendBytes = new List<byte>();

		short number_1 = 84;
		sendBytes.AddRange (BitConverter.GetBytes (number_1));

		short number_2 = 0;
		sendBytes.AddRange (BitConverter.GetBytes (number_2));
		
		//包体
		List<byte> bodyBytes = new List<byte>(); 
		bodyBytes.AddRange (BitConverter.GetBytes (_userId));

		//包头
		//body长度
		int packLength = bodyBytes.Count;
		
		//合并包头并拼接
		sendBytes.AddRange(BitConverter.GetBytes(packLength));//包体长度
		sendBytes.AddRange(bodyBytes);
		
		//对发送的数据包编码
		byte[] s = EncoderandDecoder.Encode_new(sendBytes.ToArray(), packLength);
		if(MySocket._myClient != null)
		{
			MySocket._myClient.Send (s);
		}
	}	

	/// <summary>
	/// 心跳发送
	/// </summary>
	public static void BeatHeart()
	{
	}

}
