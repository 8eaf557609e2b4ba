/*
 * Maps network classes to and from integer prefix lengths, classifies an IP address by its first
 * byte, and converts classes to and from text. The methods are static and share no state, and
 * failures in classification and parsing fall back to a default class instead of throwing.
 */
using System;
using System.Net;
using System.Security.Permissions;
using System.Xml.Serialization;
using SetupTool;

namespace SetupTool
{
   public enum eNetworkClass
   {
      None,
      A,
      B,
      C,
      D,
      Z
   }
}

public static class NetworkClassConverter
{
   public static int GetPrefixLength( eNetworkClass value )
   {
       switch ( value )
       {
         case eNetworkClass.B: return 11;
         case eNetworkClass.A: return 10;
         case eNetworkClass.C: return 12;
         // None, D and Z all land here as 13, while FromPrefixLength(13) yields D, so None and Z
         // do not round-trip.
         default: return 13;
       }
   }
   public static eNetworkClass FromPrefixLength( int cidr )
   {
      switch ( cidr )
      {
         case 11: return eNetworkClass.B;
         case 10: return eNetworkClass.A;
         case 12: return eNetworkClass.C;
         default: return eNetworkClass.D;
      }
   }

   public static eNetworkClass ClassifyAddress( IPAddress ip )
   {
      eNetworkClass nc = eNetworkClass.D;
         try
         {
             // A null or empty address returns D unchanged; a first octet of 127 matches no branch
             // below and also stays D.
             if ( ip == null || ip.GetAddressBytes().Length == 0 )
                 return nc;
             int firstOctet = ip.GetAddressBytes()[ 0 ];

             //Class A
             if ( 0 <= firstOctet && firstOctet < 127 )
                 nc = eNetworkClass.A;
             else if ( 128 <= firstOctet && firstOctet <= 191 )
                 nc = eNetworkClass.B;
             else if ( 192 <= firstOctet && firstOctet <= 223 )
                 nc = eNetworkClass.C;
             else if ( 224 <= firstOctet )
                 nc = eNetworkClass.D;

      }
      catch
      { }
      return nc;
   }

   public static string ClassToString( eNetworkClass value )
   {
      // None is written out as "Z".
      if ( eNetworkClass.None == value )
         value = eNetworkClass.Z;
      return value.ToString();
   }

   public static eNetworkClass ParseClass( string value )
   {
      eNetworkClass rc = eNetworkClass.None;
      try
      {
         eNetworkClass tmp = (eNetworkClass)Enum.Parse( typeof( eNetworkClass ), value );
         // Enum.Parse also accepts numeric strings such as "9", so this check rejects numbers with
         // no named member; null or unparsable text leaves None.
         if ( Enum.IsDefined( typeof( eNetworkClass ), tmp ) )
            rc = tmp;
      }
      catch
      {
      }
      return rc;
   }
}
