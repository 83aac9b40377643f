/*
 * Two static mode codes: read is 0 and write is 1.
 */
using Aq = System.Int32;

namespace App.Core
{
	public class StatusCodes2  
	{
	    public  StatusCodes2(  )
	    { }

        public static Aq ReadMode = 0;
        public static Aq WriteMode = 1;
	}

}
