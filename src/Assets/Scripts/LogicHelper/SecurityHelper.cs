/*
 * Applies a two-key XOR transform to byte arrays. setKey stores both keys as UTF-8 bytes;
 * opEncryption XORs each byte with key1 and then key2, and opDecryption applies key2 and then
 * key1. Each key repeats by index modulo its length. Because XOR undoes itself, decrypting the
 * output of encrypting with the same keys restores the input. setKey must run before either
 * transform.
 */
using UnityEngine;

public class SecurityHelper {
	//默认的异或加密密钥

	private static byte[] key1 = null;//设定的密钥unicode编码

	private static byte[] key2;

	public static void setKey(string strKey1,string strKey2)//设定加密密钥字符串
	{
		key1 = System.Text.Encoding.UTF8.GetBytes(strKey1);
		key2 = System.Text.Encoding.UTF8.GetBytes(strKey2);
	}

	/// <summary>
	/// 对数据进行异或运算  加密
	/// </summary>
	/// <param name="context">数据</param>
	public static byte[] opEncryption(byte[] context){
		// The key length is read before the null check, so key1 must already be set even for null
		// input. An empty key string makes the modulo below divide by zero.
		int lenKey = key1.Length;
		if (context == null) {
			return null;
		}
		byte[] opdata =new byte[context.Length];
		
		for (int i = 0; i < context.Length; i++) {
			// Example: with a 3-byte key1, byte 4 is XORed with key1[1], because 4 % 3 = 1.
			opdata[i] =  (byte)(context[i] ^ key1[i%lenKey]) ;
		}
		
		lenKey = key2.Length;
		
		for (int i = 0; i < context.Length; i++) {
			opdata[i] =  (byte)(opdata[i] ^ key2[i%lenKey]) ;
		}
		
		return opdata;
	}
	
	/// <summary>
	/// 对数据进行异或运算  解密
	/// </summary>
	/// <param name="context">数据</param>
	public static byte[] opDecryption(byte[] context){
		int lenKey = key2.Length;
		if (context == null) {
			return null;
		}
		byte[] opdata = new byte[context.Length];
		
		for (int i = 0; i < context.Length; i++) {
			// The keys are applied in reverse order. Because each XOR pass is independent, this
			// yields the same bytes as key1 first.
			opdata[i] =  (byte)(context[i] ^key2[i%lenKey]) ;
		}
		
		lenKey = key1.Length;
		
		for (int i = 0; i < context.Length; i++) {
			opdata[i] =  (byte)(opdata[i] ^key1[i%lenKey]) ;
		}
		
		return opdata;
	}
}
