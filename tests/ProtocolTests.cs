/*
 * Encodes a logic request into its wire bytes and decodes a hand-built reply. The test checks the
 * exact byte layout, and how the reply's key, result and parameters are split out.
 */
using System.Collections;
using System.Text;
using AssemblyCSharp;
using Xunit;

public class ProtocolTests
{
	static ProtocolTests()
	{
		BasicHandler.initAllHandler();
	}

	[Fact]
	public void LogicRequestIsEncodedAndItsReplyReachesThePageAsServerLogicReturn()
	{
		ButtonPara para = new ButtonPara();
		para.setPara("sUID", "42");
		IOData request = new IOData(50, "userLogic|freshuserinfo", null);
		request.setbuttonPara(para);

		byte[] body = BasicHandler.EncodeNetData(request, 50).getContent();

		// [event 50][int32 0 reserved][int32 LE length][UTF-8 link][00 00]
		string link = "f_page=userLogic|freshuserinfo&sUID=42";
		// The link is ASCII and 38 characters long, so the buffer is 9 + 38 + 2 = 49 bytes. The
		// length fits in its low byte at index 5, which leaves the other three length bytes zero.
		byte[] expected = new byte[9 + link.Length + 2];
		expected[0] = 50;
		expected[5] = (byte)link.Length;
		Encoding.UTF8.GetBytes(link, 0, link.Length, expected, 9);
		Assert.Equal(expected, body);

		DataWriter reply = new DataWriter();
		reply.writeC(50);
		reply.writeS("key=userLogic|freshuserinfo&result=success&returnInfo&iGold=7");
		DataReader reader = new DataReader(reply.getContent());
		// The event byte is read off first, so decoding starts at the string.
		reader.readC();
		ArrayList decoded = BasicHandler.DecodeNetData(new CacheData(reader, MsgProcess.MSGPROCESS_STATUS_OK), 50);

		IOData io = (IOData)decoded[0];
		Assert.Equal("userLogic|freshuserinfo", io.getKey());
		Assert.Equal(IODataType.dataType_Logic, io.dataType);
		Assert.Equal("success", ((ServerLogicReturn)io.getO()).getsResult());
		Assert.Equal("7", io.getbuttonPara().getPara("iGold"));
		Assert.Equal(string.Empty, io.getbuttonPara().getPara("returnInfo"));
	}
}
