/*
 * Simulates an animated ocean surface on an N-by-N grid using a 2D FFT. The constructor checks its
 * parameters, then builds a fixed random initial spectrum from a directional wind-wave model, a
 * per-cell frequency table and a butterfly lookup table. Each update runs three steps in order.
 * InitSpectrum advances the spectrum to time t and writes it into buffer 1. FourierPeformFFT runs
 * row passes and then column passes, alternating between the two buffers. PackTexture turns the
 * result into a normal-style FresnelMap and a HighlightMap. On devices that are not high spec, the
 * three steps are spread across three consecutive calls.
 */
using UnityEngine;

public class WaveSpectrum
{
	/// <summary>
	/// Phase counter for the spread-out update; only its value modulo 3 is used.
	/// </summary>
	private int m_Step = 0;
	/// <summary>
	/// Which of the two buffers holds the latest FFT output; PackTexture reads from this one.
	/// </summary>
	private int m_Idx = 0;

	private int m_UpdateCount = 0;
	private int m_Size = 64;
	private float m_FSize = 64;

	private float m_WindSpeed	= 8f;
	private float m_WaveAmp			= 1f;
	private float m_Omega				= 0.84f;

	private const float WAVE_CM			= 0.23f;
	private const float WAVE_KM			= 370f;
	private const float GRID_SIZE		= 28f;
	private const float GRID_RATE		= 14f;

	// Optimize
	private int m_Passes												= 0;
	/// <summary>
	/// Holds four floats per (pass, index): the two source indices, then the cosine and sine of the
	/// twiddle factor.
	/// </summary>
	private float[] m_LookupTable								=	null;
	/// <summary>
	/// Scales a normalized frequency to a wavenumber as 2π·N/28; for N=64 this is about 14.36.
	/// </summary>
	private float m_InverseGridSize							= 0.0f;
	/// <summary>
	/// Two ping-pong planes of N·N complex values stored as Vector2.
	/// </summary>
	private Vector2[,] m_FourierBuffer					=	null;
	private Vector2[] m_Spectrum								=	null;
	private float[] m_WaveTable									= null;
	private Texture2D m_FresnelMap							=	null;
	private Texture2D m_HighlightMap					= null;

	public WaveSpectrum(int size, float wind_spd, float wave_amp, float omega, int ansio)
	{
        // A size that is not a power of two cannot be split evenly by the butterfly passes, so it
        // falls back to 64.
        if (!Mathf.IsPowerOfTwo(size))
        {
			WDebug.LogWarning("Ocean : Fourier Grid Size must be pow2 number.");
            size = 64;
        }
		if(8.0f < wind_spd)
		{
			WDebug.LogWarning("Ocean : Wind Speed must be under 8.0");
			wind_spd = 8.0f;
		}
		if(0.8f > omega)
		{
			WDebug.LogWarning("Ocean : Inverse Wave Age must be over 0.8");
			omega = 0.8f;
		}
		if(wave_amp<0.0f || 1.0f<wave_amp)
		{
			WDebug.LogWarning("Ocean : ");
			// Amplitude is clamped into the range 0 to 1.
			wave_amp = Mathf.Clamp01(wave_amp);
		}
			
		m_Size = size;
		m_WaveAmp = wave_amp;
		m_WindSpeed = wind_spd;
		m_Omega = omega;

		m_FSize = (float)m_Size;
		float PI2 = 2.0f * Mathf.PI;
		m_InverseGridSize = PI2 * m_FSize / WaveSpectrum.GRID_SIZE;
		
		// Optimize
		m_FourierBuffer = new Vector2[2, m_Size * m_Size];
		// The number of butterfly passes is log2(N), for example 6 when N is 64.
		m_Passes = (int)(Mathf.Log(m_FSize) / Mathf.Log(2.0f));


		GenerateButterflyLookupTable();

		// The last constructor argument marks the texture as linear, and the texture has a mip
		// chain.
		m_FresnelMap	= new Texture2D(m_Size, m_Size, TextureFormat.ARGB32, true, true);
		m_FresnelMap.wrapMode = TextureWrapMode.Repeat;
		m_FresnelMap.filterMode = FilterMode.Trilinear;
		m_FresnelMap.anisoLevel = ansio;

		m_HighlightMap	= new Texture2D(m_Size, m_Size, TextureFormat.ARGB32, true, true);
		m_HighlightMap.wrapMode = TextureWrapMode.Repeat;
		m_HighlightMap.filterMode = FilterMode.Trilinear;
		m_HighlightMap.anisoLevel = ansio;

		// GenerateWaveTable needs m_InverseGridSize to be set, which happened above.
		GenerateWaveSpectrum();
		GenerateWaveTable();	// Optimize

	}


	// Simulate
	public Texture2D FresnelMap 				{ get { return m_FresnelMap; } }
	public Texture2D HighlightMap				{ get { return m_HighlightMap; } }

	public int UpdateCount							{ get { return m_UpdateCount; } }

	/// <summary>
	/// Runs all three steps at once and resets UpdateCount, which gives a complete first frame.
	/// </summary>
	public void InitSimulate(float t)
	{
		m_UpdateCount = 0;
		InitSpectrum(t);
		m_Idx = FourierPeformFFT(0, m_FourierBuffer);
		PackTexture();
	}

	/// <summary>
	/// Returns true only when the textures were refreshed. Off high spec, m_Step goes 0 (spectrum),
	/// 1 (FFT), 2 (pack, returns true), then 3, which is 0 modulo 3. The t passed at phase 0 is the
	/// time the textures finally show.
	/// </summary>
	public bool UpdateSimulate(float t)
	{
		if(GlobalDataManage.IsHighSpec())
		{
			InitSpectrum(t);
			m_Idx = FourierPeformFFT(0, m_FourierBuffer);
			PackTexture();
			return true;	// every frame
		}
		else
		{
			int step = m_Step % 3;

			switch(step){
			case 0:
				InitSpectrum(t);
				break;
			case 1:
				m_Idx = FourierPeformFFT(0, m_FourierBuffer);
				break;
			case 2:
				PackTexture();
				break;
			}

			m_Step = step + 1;
			return (2 == step);	// 1number per 3frame
		}
	}

	/// <summary>
	/// Seeding Random with 0 makes the initial spectrum identical on every run; it also resets
	/// Unity's shared random state. Indices in the upper half map to negative frequencies; for
	/// example, with N=64, x=40 becomes -24.
	/// </summary>
	private void GenerateWaveSpectrum()
	{
		m_Spectrum = new Vector2[m_Size * m_Size];

		Random.seed = 0;
		int count = m_Size / 2;
		for(int x=0; x<m_Size; x++){
			for(int y=0; y<m_Size; y++){

				int idx		= x + y * m_Size;
				float fx 	= (x >=count) ? ( x - m_Size ) : ( x );
				float fy	= (y >=count) ? ( y - m_Size ) : ( y );
				Vector2 s	= GetSpectrumSample(fx, fy, GRID_SIZE, Mathf.PI * m_FSize / (GRID_SIZE * GRID_RATE));

				m_Spectrum[idx].x	= s.x;
				m_Spectrum[idx].y	= s.y;
			}
		}
	}

	private void GenerateWaveTable()
	{
		m_WaveTable = new float[m_Size * m_Size];

		for (int i = 0; i < m_Size; i++ ) {
			for ( int j = 0; j < m_Size; j++ ) {
				// Each cell stores the dispersion frequency ω = sqrt(g·k·(1+k²/km²)) for that
				// cell's wavenumber, which is the same formula as Omega. Storing it here avoids a
				// square root per cell every frame.
				Vector2 ij = new Vector2( i, j ) / m_FSize;
				Vector2 k;
				k.x = (ij.x > 0.5f) ? ij.x-1.0f : ij.x;
				k.y = (ij.y > 0.5f) ? ij.y-1.0f : ij.y;
				float magnitude = (k * m_InverseGridSize).magnitude;
				float w = Mathf.Sqrt( 9.81f * magnitude * ( 1.0f + magnitude * magnitude / (WAVE_KM*WAVE_KM) ) );
				m_WaveTable[i + j * m_Size] = w;
			}
		}
	}


	/// <summary>
	/// Returns zero unless at least one component of the wavevector reaches kMin. That guarantees k
	/// &gt; 0 before Spectrum divides by k. The amplitude is sqrt(2S)·2π/L, and the phase is
	/// random.
	/// </summary>
	private Vector2 GetSpectrumSample(float i, float j, float lengthScale, float kMin)
	{
		float PI2	= 2.0f * Mathf.PI;
		float k_x	= i * PI2 / lengthScale;
		float k_z	= j * PI2 / lengthScale;
		Vector2 s = new Vector2(0.0f, 0.0f);

		if(kMin <= Mathf.Abs(k_x) || kMin <= Mathf.Abs(k_z))
		{
			float S			= Spectrum(k_x, k_z);
			float h			= Mathf.Sqrt(S / 0.5f) * PI2 / lengthScale;
			float randPhase	= Random.value * PI2;
			s.x	= h * Mathf.Cos(randPhase);
			s.y	= h * Mathf.Sin(randPhase);
		}
		return s;
	}



	/// <summary>
	/// Returns 0 when kx &lt; 0, so only wavevectors with a non-negative x part carry energy. The
	/// factor 1 + Sds·cos 2φ makes the energy depend on direction.
	/// </summary>
	private float Spectrum(float kx, float ky)
	{
		float U10 = m_WindSpeed;

		float k		= Mathf.Sqrt(kx * kx + ky * ky );
		float c		= Omega(k) / k;
		float kp	= 9.81f * sqr(m_Omega / U10);
		float cp	= Omega(kp) / kp;

        float z0 = 3.7e-05f * sqr(U10) / 9.81f * Mathf.Pow(U10 / cp, 0.9f);
		float u_star = 0.41f * U10 / Mathf.Log(10.0f / z0);
		float Lpm = Mathf.Exp(-1.25f * sqr(kp / k));
		// The peak factor stays at 1.7 below an inverse wave age of 1 and grows with its logarithm
		// above that.
		float gamma = (m_Omega<1.0f) ? 1.7f : 1.7f + 6.0f * Mathf.Log(m_Omega);
		float sigma = 0.08f * (1 + 4.0f / Mathf.Pow(m_Omega, 3.0f));
		float Gamma = Mathf.Exp(-1.0f/(2.0f*sqr(sigma))*sqr(Mathf.Sqrt(k/kp)-1));
		float Jp = Mathf.Pow(gamma, Gamma);
		float Fp = Lpm * Jp * Mathf.Exp(-m_Omega/Mathf.Sqrt(10.0f) * (Mathf.Sqrt(k/kp)-1));
		float alpham = 0.006f * Mathf.Sqrt(m_Omega);
		float Bl = 0.5f * alpham * cp/c * Fp;
		float alphap = 0.01f * ((u_star<WAVE_CM)?(1.0f+Mathf.Log(u_star/WAVE_CM)):(1.0f+3.0f*Mathf.Log(u_star/WAVE_CM)));
		float Fm = Mathf.Exp(-0.25f*sqr(k/WAVE_KM-1));
		float Bh = 0.5f*alphap*WAVE_CM/c*Fm*Lpm;

		float a0 = Mathf.Log(2.0f) / 4.0f;
		float a4 = 4.0f;
		float Cds = 0.13f * u_star / WAVE_CM;
		float Sds = (float)System.Math.Tanh( a0 + a4 * Mathf.Pow(c/cp,2.5f) + Cds * Mathf.Pow(WAVE_CM/c,2.5f));

		float phi	= Mathf.Atan2( ky, kx );

		if(kx < 0.0f)
		{
			return 0;
		}

		Bl *= 2.0f;
		Bh *= 2.0f;

		// spectrum function
		return	m_WaveAmp * ( Bl + Bh ) * ( 1.0f + Sds * Mathf.Cos( 2.0f * phi ) ) / ( 2.0f *Mathf.PI * sqr(sqr(k)) );
	}

	private float sqr( float x )
	{
		return x * x;
	}

	private float Omega( float k )
	{
		return Mathf.Sqrt( 9.81f * k * ( 1.0f + sqr( k / WAVE_KM ) ) );
	}

	/// <summary>
	/// For each cell, the amplitude at k and the amplitude at the mirrored cell -k are combined and
	/// rotated by ωt. The result is then weighted by the scaled wavevector: the x part is
	/// multiplied by i through COMPLEX and the z part is subtracted. This packs the two components
	/// into one complex value for the transform.
	/// </summary>
	private void InitSpectrum(float t)
	{
		for (int i = 0; i < m_Size; i++) {
			for (int j = 0; j < m_Size; j++) {
				
				
				Vector2 ij		= new Vector2( i, j ) / m_FSize;
				Vector2 k;
				k.x				= (ij.x > 0.5f) ? (ij.x-1.0f) : (ij.x);
				k.y				= (ij.y > 0.5f) ? (ij.y-1.0f) : (ij.y);

				int index_id		= i + j * m_Size;
				Vector4 s0		= m_Spectrum[index_id];
				// The mirrored index is (N-i) mod N, so 0 stays 0 and 1 maps to N-1.
				int rev_id		= ( m_Size - i ) % m_Size;
				int rev_jd		= ( m_Size - j ) % m_Size;
				Vector4 s0c		= m_Spectrum[rev_id + rev_jd * m_Size];
				
				Vector2 kk		= k * m_InverseGridSize;

				Vector2 sp		= GetSpectrum(t, m_WaveTable[index_id], s0.x, s0.y, s0c.x, s0c.y);

				Vector2 conj	= COMPLEX( kk.x * sp ) - kk.y * sp;
				m_FourierBuffer[1, index_id] = new Vector2(conj.x, conj.y);
			}
		}
	}

			

	/// <summary>
	/// Rotates the combined amplitudes by the phase ω·t.
	/// </summary>
	private Vector2 GetSpectrum(float t, float w, float s0x, float s0y, float s0cx, float s0cy)
	{
		float h = w * t;
		float cosh = Mathf.Cos( h );
		float sinh = Mathf.Sin( h );
		return new Vector2( ( s0x+s0cx ) * cosh - ( s0y + s0cy ) * sinh, ( s0x - s0cx ) * sinh + ( s0y - s0cy ) * cosh );
	}


	/// <summary>
	/// Multiplies by i: (a,b) becomes (-b,a).
	/// </summary>
	private Vector2 COMPLEX(Vector2 z)
	{
		return new Vector2( -z.y, z.x );
	}

	/// <summary>
	/// For the FresnelMap, the normal (-v.x, 1, -v.y) is normalized and mapped from [-1,1] to
	/// [0,1]; a flat cell with v=(0,0) gives (0.5, 1, 0.5). The texture's pixel count N·N matches
	/// the buffer length, so index i lines up with the buffer.
	/// </summary>
	private void PackTexture()
	{

		Vector2 v;
		Vector3 n				= Vector3.zero;
		Color col				= Color.clear;

		// Fresnel
		{
			Color[] colors	= null;
			colors					= m_FresnelMap.GetPixels();
			
			for( int i=0; i<colors.Length; ++i )
			{
				v = m_FourierBuffer[m_Idx, i];
				n.x	= -v.x;
				n.y	=  1.0f;
				n.z	= -v.y;
				n.Normalize();
	
				col.r		= (n.x + 1.0f ) * 0.5f;
				col.g		= (n.y + 1.0f ) * 0.5f;
				col.b		= (n.z + 1.0f ) * 0.5f;
							
				colors[i]	= col;
			}
			m_FresnelMap.SetPixels(colors);
			m_FresnelMap.Apply();
		}

		// The HighlightMap stores the raw values mapped the same way, and it is skipped on
		// low-spec devices.
		if(!GlobalDataManage.IsLowSpec())
		{
			// T
			Color[] colors	= null;
			colors					= m_HighlightMap.GetPixels();
			for( int i=0; i<colors.Length; ++i )
			{
				v = m_FourierBuffer[m_Idx, i];
	
				col.r		= (v.x + 1.0f ) * 0.5f;
				col.g		= (v.y + 1.0f ) * 0.5f;
							
				colors[i]	= col;
			}
			m_HighlightMap.SetPixels(colors);
			m_HighlightMap.Apply();
		}
		

		m_UpdateCount++;
	}



	/// <summary>
	/// Reverses the low log2(N) bits; for example, with N=8, index 1 (001) becomes 4 (100).
	/// </summary>
	private int BitReverse(int i)
	{
		int j		= i;
		int Sum	= 0;
		int W		= 1;

		for( int Mask = m_Size / 2; Mask!=0; Mask /= 2 ) {
			j	= ( i & Mask ) > (Mask - 1 ) ? 1 : 0;
			Sum	+= j * W;
			W	*= 2;
		}
		return Sum;
	}

	/// <summary>
	/// At pass p, elements pair up lastLen apart inside groups of 2·lastLen. Pass 0 reads its
	/// inputs in bit-reversed order, so later passes can use plain indices. The twiddle angle is
	/// 2π·k·dataLen/N, and the second element of each pair gets the negated twiddle.
	/// </summary>
	private void GenerateButterflyLookupTable()
	{

		m_LookupTable = new float[m_Size * m_Passes * 4];

		for(int p = 0; p < m_Passes; p++)
		{
			int dataLen			= (int)Mathf.Pow(2.0f, m_Passes - 1 - p);
			int lastLen			= (int)Mathf.Pow(2.0f, p);
			
			for(int j = 0; j < dataLen; j++) {
				for(int k=0; k<lastLen; k++){
					int idA, idB, x, y;
					if(p == 0) {
						idA			= j * lastLen * 2 + k;
						idB			= j * lastLen * 2 + lastLen + k;
						x			= BitReverse(idA);
						y			= BitReverse(idB);
					}else{
						idA	=	j * lastLen * 2 + k;
						idB	=	j * lastLen * 2 + lastLen + k;
						x		=	idA;
						y		=	idB;
					}
					float theta		= 2.0f * Mathf.PI * ( k * dataLen ) / m_FSize ;
					float w				= Mathf.Cos(theta);
					float wi			= Mathf.Sin(theta);

					int id;
					id = 4 * ( idA + p * m_Size );
					m_LookupTable[id + 0]	= x;
					m_LookupTable[id + 1]	= y;
					m_LookupTable[id + 2]	= w;
					m_LookupTable[id + 3]	= wi;

					id = 4 * ( idB + p * m_Size );
					m_LookupTable[id + 0]	= x;
					m_LookupTable[id + 1]	= y;
					m_LookupTable[id + 2]	= -w;
					m_LookupTable[id + 3]	= -wi;
				}
			}
		}
	}


	/// <summary>
	/// Returns input1 + w·input2 as a complex multiply-add.
	/// </summary>
	private Vector4 FFT(Vector2 w, Vector4 input1, Vector4 input2)
	{

		input1.x = input1.x + w.x * input2.x - w.y * input2.y;
		input1.y = input1.y + w.y * input2.x + w.x * input2.y;
		return input1;
	}
	
	/// <summary>
	/// The first m_Passes passes combine entries along each row, and the next m_Passes passes do
	/// the same along each column. Pass 0 writes buffer 0 and reads buffer 1, which is why
	/// InitSpectrum fills buffer 1. After 2·log2(N) passes, an even count, the output ends in
	/// buffer 1.
	/// </summary>
	private int FourierPeformFFT(int start_idx, Vector2[,] data)
	{
		int idx					= 0;
		int lastStep		= 0;

		int x, y, step;
		Vector2 w;

		int i = start_idx;
		for(step = 0; step < m_Passes; step++)
		{
			// use barrel switch trick to get around lack of double indirection.
			idx			= i % 2;	// i%2
			lastStep	= (i + 1 ) % 2;	// (i+1)%2

			for( int cols=0; cols<m_Size; cols++ ) {
				for( int rows=0; rows<m_Size; rows++ ) {
					int id = 4 * ( cols + step * m_Size );
					x	= (int)( m_LookupTable[id + 0] );
					y	= (int)( m_LookupTable[id + 1] );
					w.x	= m_LookupTable[id + 2];
					w.y	= m_LookupTable[id + 3];
							
					data[idx, cols + rows * m_Size] = FFT(w, data[lastStep, x + rows * m_Size], data[lastStep, y + rows * m_Size]);
				}
			}
			i++;	// i++;
		}
		// Pingpong
		for(step = 0; step < m_Passes; step++)
		{
			idx			= i % 2;	// i%2
			lastStep	= (i + 1 ) % 2;	// (i+1)%2

			for( int cols=0; cols<m_Size; cols++ ) {
				for( int rows=0; rows<m_Size; rows++ ) {
					int id 	= 4 * ( rows + step * m_Size );
					x		= (int)( m_LookupTable[id + 0] );
					y		= (int)( m_LookupTable[id + 1] );
					w.x		= m_LookupTable[id + 2];
					w.y		= m_LookupTable[id + 3];
							
					data[idx, cols + rows * m_Size] = FFT(w, data[lastStep, cols + x * m_Size], data[lastStep, cols + y * m_Size]);
				}
			}
			i++;	// i++;
		}
		return idx;
	}
	
	/// <summary>
	/// Runs only the row passes, with the same alternation between buffers.
	/// </summary>
	private int FourierPeformFFT_X(int start_idx, Vector2[,] data)
	{
		int idx					= 0;
		int lastStep		= 0;

		int x, y, step;
		Vector2 w;
		
		int i = start_idx;
		for(step = 0; step < m_Passes; step++)
		{
			// use barrel switch trick to get around lack of double indirection.
			idx			= i % 2;	// i%2
			lastStep	= (i + 1 ) % 2;	// (i+1)%2

			for( int cols=0; cols<m_Size; cols++ ) {
				for( int rows=0; rows<m_Size; rows++ ) {
					int id = 4 * ( cols + step * m_Size );
					x	= (int)( m_LookupTable[id + 0] );
					y	= (int)( m_LookupTable[id + 1] );
					w.x	= m_LookupTable[id + 2];
					w.y	= m_LookupTable[id + 3];
							
					data[idx, cols + rows * m_Size] = FFT(w, data[lastStep, x + rows * m_Size], data[lastStep, y + rows * m_Size]);
				}
			}
			i++;	// i++;
		}
		return idx;
	}
	
	/// <summary>
	/// Runs only the column passes, starting one step later so they read the buffer that the row
	/// passes wrote last.
	/// </summary>
	private int FourierPeformFFT_Y(int start_idx, Vector2[,] data)
	{
		int idx					= 0;
		int lastStep		= 0;
		
		int x, y, step;
		
		Vector2 w;

		int i = start_idx + 1;
		// Pingpong
		for(step = 0; step < m_Passes; step++)
		{
			idx			= i % 2;	// i%2
			lastStep	= (i + 1 ) % 2;	// (i+1)%2

			for( int cols=0; cols<m_Size; cols++ ) {
				for( int rows=0; rows<m_Size; rows++ ) {
					int id	= 4 * ( rows + step * m_Size );
					x		= (int)( m_LookupTable[id + 0] );
					y		= (int)( m_LookupTable[id + 1] );
					w.x		= m_LookupTable[id + 2];
					w.y		= m_LookupTable[id + 3];
							
					data[idx, cols + rows * m_Size] = FFT(w, data[lastStep, cols + x * m_Size], data[lastStep, cols + y * m_Size]);
				}
			}
			i++;	// i++;
		}
		return idx;
	}

}
