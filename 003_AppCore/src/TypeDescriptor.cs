/*
 * Describes a type by key, context URI, target text, value store and registry handle, and reads
 * the product name from the assembly of ProductType. Dispatch creates a value store on first use,
 * while a store set earlier by SetHandler is used as is. The static texts are computed once, when
 * the class initializes.
 */
using System;
using System.Reflection;
using Tr  = System.Object;

namespace App.Core
{
    public class TypeDescriptor
    {
		public bool IsActive;

		public static TypeDescriptor Activate( TypeDescriptor b, CharBuffer l )
		{
		    // Marks b active and returns that same instance rather than a new one.
		    b.IsActive = true;
			return b;
		}

		public void Dispatch( string b, object l )
		{
            if( Handler == null )
                Handler = new ValueStore(  );
            
			Handler.WriteObject( ( TextValue ) b, l ) ;
		}

		public void SetTarget( TextValue b )
		{
			Target = b;
		}

		public TypeDescriptor (  )
		{ }

		public WrappedUri GetContext(  )
		{
			return Context;
		}

		public WrappedUri Context;

		public ValueStore GetHandler(  )
		{
			return Handler;
		}



		public TextValue GetKey(  )
		{
			return key;
		}

		public void SetKey( TextValue b )
		{
			key = b;
		}

		public void SetContext( WrappedUri b, TextValue l )
		{
			Context = b;
			Target = l;
		}

		private TextValue key;
		public TypeDescriptor ( TextValue b )
		{
			key = b;
		}

		public TypeDescriptor ( TypeRegistry b, TypeHandle l )
        {
            // ProductType is set only here and in the four-argument constructor; with any other
            // constructor it stays null, and GetProductName then throws NullReferenceException.
            ProductType = l.TargetType;
            Source = b;
            Store = l;
        }

        public ValueBase GetDescriptor( TextValue b )
        {
            return descriptor;
        }

		public TypeDescriptor ( TextValue b, WrappedUri l )
		{
			Context = l;
			key = b;
		}

        public TypeDescriptor ( TextValue b, WrappedUri l, TypeRegistry p, TypeHandle s )
        {
            key = b;
            Context = l;
            Source = p;
            ProductType = s.TargetType;
            Store = s;
        }

        public void SetHandler ( ValueStore b )
		{
			Handler = b;
		}

        public string GetProductName(  )
        {
            Tr[] b = GetProductAttributes (  );
            // An assembly with no AssemblyProductAttribute gives null.
            if( b.Length == 0 )
                return null;

            // The array holds only AssemblyProductAttribute instances, so the as-cast succeeds on
            // the first entry.
            AssemblyProductAttribute l = b[0] as AssemblyProductAttribute;

            return l.Product ;
        }

        public Tr[] GetProductAttributes (  )
        {
            // The guard arguments 374 and 'Ĩ' (code 296) XOR to 94, so GetAssembly passes its
            // check and returns the assembly.
            return AssemblyLocator2.GetAssembly<Type>( ProductType, 374, 'Ĩ' ).GetCustomAttributes( typeof( AssemblyProductAttribute ), false ) ;
        }


        public static readonly string
				PrimaryText = CodecException.Decode( 624851096, 0, 7 )
		;

        public static readonly string
            SecondaryText = TokenDecoder.DecodeSegment( 1534524376, 9, 4 );

		public static readonly string
				TertiaryText = Timestamp.DecodeText( typeof( ItemList<> ), null, 145800601, 0 )
		;

		/// <summary>
		/// Unlike the three texts above, these providers are not readonly and can be reassigned.
		/// </summary>
		public static TextValue
				DefaultProvider = ( TextValue ) SettingsStore.TextEntry.DecodeText( 15L, 1901170660, 6, typeof( vj ) )
		;

		public static TextValue
				FallbackProvider = ( TextValue ) TextHelpers.DecodeString( 1, null, 977477641 )
		;

		public static TextValue
				ConfigurationProvider = ( TextValue ) Timestamp.DecodeText( typeof( TypeRegistry.SyncWorker ), null, 145800568, 0 )
		;

        public TypeRegistry Source;

        public  TypeHandle Options;

        public TypeHandle Store;

        private ValueBase descriptor;

        public ValueStore Handler;

        public Type ProductType;

        public TextValue Target;
    }
}
