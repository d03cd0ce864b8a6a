/*
 * Holds a Base64-encoded AES key with its creation time and a lifetime in seconds, and hands out
 * the decoded key only while that lifetime has not run out. The constructor records the creation
 * time, isValid compares the key's age with the lifetime, and getKey decodes the key only when
 * that check passes.
 */
using System;
using javax.crypto.spec;
using IKVM.Runtime;
using java.util;
using java.util.logging;
using java.security;

namespace com.bridator.norlazo.singleton{
public class NORLAZOKey{
    private string encodedKey=null;
    private Date created = null;
    /// <summary>
    /// Lifetime in seconds, one hour by default; isValid multiplies it by 1000 to compare it with
    /// an age in milliseconds.
    /// </summary>
    private long expireAfterSeconds = 3600;
    
    
    public NORLAZOKey(string encodedKey){
        createKey(encodedKey);
    }
    
    /// <summary>
    /// Returns null once the key has expired, so callers must check for null, and it decodes the
    /// key again on every call.
    /// </summary>
    public SecretKeySpec getKey(){
        if(isValid())
        return AESkeyFromString(encodedKey);
        return null;
    }
    
    public string getEncodedKey(){
        return encodedKey;
    }
    
    /// <summary>
    /// Replaces the key text but keeps the old creation time, so the replaced key expires when the
    /// previous one would have.
    /// </summary>
    public void setKey(string key){
        encodedKey=key;
    }
    
    private void createKey(string key){
        encodedKey=key;
        created=new Date();
    }
    
    public Date getCreated() {
        return created;
    }

    public void setCreated(Date created) {
        this.created = created;
    }
    
    public bool isValid(){
        // With the default lifetime, a key created 3,600,000 ms ago is still valid because the
        // comparison is inclusive, and one millisecond later it is not.
        long existence = java.lang.System.currentTimeMillis() - created.getTime();
        return (expireAfterSeconds*1000)>=existence;
    }
    
     public long getExpireAfterSeconds() {
        return expireAfterSeconds;
    }

    public void setExpireAfterSeconds(long expireAfterSeconds) {
        this.expireAfterSeconds = expireAfterSeconds;
    }

    public static SecretKeySpec AESkeyFromString(String base64) {
        byte[] decodedKey = Base64.getDecoder().decode(base64);
        SecretKeySpec originalKey = new SecretKeySpec(decodedKey , 0, decodedKey.Length, "AES");
        return (originalKey);
    }
}
}
