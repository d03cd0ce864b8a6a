/*
 * Generates random passwords with a fluent builder, where each lowercase, uppercase, digits or
 * specials call appends a template that pairs a shared character pool with a count. build then
 * asks every template, in the order they were added, to draw its characters at random, joins them
 * into one string and, if shuffle was called, mixes their positions first. The pools and the
 * shuffling generator are static and shared by all builders. Template list and shuffle flag belong
 * to one builder, and every build call draws fresh characters from them.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace aesclient
{
    public class PasswordBuilder : Object
    {
        /// <summary>
        /// Used only to shuffle the combined characters in build; each template draws with its own
        /// SecureRandom.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Random random;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/List<Ljava/lang/Character;>;")]
        private static List LOWER_CAPS;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/List<Ljava/lang/Character;>;")]
        private static List UPPER_CAPS;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/List<Ljava/lang/Character;>;")]
        private static List DIGITS;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/List<Ljava/lang/Character;>;")]
        private static List SPECIALS;

        /// <summary>
        /// Templates in call order; without shuffle this order fixes where each kind of character
        /// appears in the result.
        /// </summary>
        [Signature("Ljava/util/List<Laesclient/PasswordBuilder$Template;>;")]
        private List templateList;
        /// <summary>
        /// Once set by shuffle it stays set for every later build on this builder.
        /// </summary>
        private bool doShuffle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 155, 232, 72, 235, 160, 114 })]
        public PasswordBuilder()
        {
            this.templateList = new ArrayList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(32)]
        public static PasswordBuilder builder()
        {
            return new PasswordBuilder();
        }

        /// <summary>
        /// The other three adders work the same way, differing only in the pool; calling one twice
        /// adds two templates, so lowercase(2).lowercase(3) yields five lowercase letters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 184, 120 })]
        public virtual PasswordBuilder lowercase(int count)
        {
            this.templateList.add(new PasswordBuilder.Template(this, LOWER_CAPS, count));
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 189, 120 })]
        public virtual PasswordBuilder uppercase(int count)
        {
            this.templateList.add(new PasswordBuilder.Template(this, UPPER_CAPS, count));
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 2, 120 })]
        public virtual PasswordBuilder digits(int count)
        {
            this.templateList.add(new PasswordBuilder.Template(this, DIGITS, count));
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 7, 120 })]
        public virtual PasswordBuilder specials(int count)
        {
            this.templateList.add(new PasswordBuilder.Template(this, SPECIALS, count));
            return this;
        }

        /// <summary>
        /// Without this, lowercase(2).digits(1) always gives two letters followed by a digit, such
        /// as "kq7".
        /// </summary>
        public virtual PasswordBuilder shuffle()
        {
            this.doShuffle = true;
            return this;
        }

        /// <summary>
        /// A builder with no templates returns an empty string; a template with a negative count
        /// makes take fail when building its list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            29, 102, 166, 127, 1, 109, 162, 104, 230,
            69, 127, 2, 105, 130
        })]
        public virtual string build()
        {
            StringBuilder stringBuilder = new StringBuilder();
            ArrayList characters = new ArrayList();
            Iterator templates = this.templateList.iterator();
            while (templates.hasNext())
            {
                PasswordBuilder.Template template = (PasswordBuilder.Template) templates.next();
                characters.addAll(template.take());
            }
            // Shuffling the whole list keeps how many characters come from each pool and changes
            // only their positions.
            if (this.doShuffle)
                Collections.shuffle(characters, PasswordBuilder.random);
            Iterator iterator = characters.iterator();
            while (iterator.hasNext())
            {
                stringBuilder.append(((Character)iterator.next()).charValue());
            }
            return stringBuilder.toString();
        }

        [LineNumberTable(new byte[] {
            159, 157, 234, 160, 88, 108, 108, 103, 117,
            21, 230, 69, 108, 103, 53, 230, 71, 234, 79
        })]
        static PasswordBuilder()
        {
            PasswordBuilder.random = new java.security.SecureRandom();
            PasswordBuilder.LOWER_CAPS = new ArrayList(26);
            PasswordBuilder.UPPER_CAPS = new ArrayList(26);
            // Offsets from 'a' and 'A' fill both lists with the 26 letters in alphabetical order,
            // index 0 giving 'a' and 'A'.
            for (int index = 0; index < 26; ++index)
            {
                PasswordBuilder.LOWER_CAPS.add(Character.valueOf((char) (index + 97)));
                PasswordBuilder.UPPER_CAPS.add(Character.valueOf((char) (index + 65)));
            }
            PasswordBuilder.DIGITS = new ArrayList(10);
            // Offsets from '0' give the ten digits '0' through '9'.
            for (int index = 0; index < 10; ++index)
                PasswordBuilder.DIGITS.add(Character.valueOf((char) (index + 48)));
            PasswordBuilder.SPECIALS = new PasswordBuilder.SpecialCharacterList();
        }

        /// <summary>
        /// Fixed pool of eleven symbols, filled in its constructor and shared through SPECIALS.
        /// </summary>
        [Signature("Ljava/util/ArrayList<Ljava/lang/Character;>;")]
        internal sealed class SpecialCharacterList : ArrayList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(new byte[]
            {
                68, 136, 110, 110, 110, 110, 110, 110, 110, 110, 110, 110,
                110
            })]
            internal SpecialCharacterList()
            {
                base.add(Character.valueOf('!'));
                base.add(Character.valueOf('@'));
                base.add(Character.valueOf('#'));
                base.add(Character.valueOf('$'));
                base.add(Character.valueOf('%'));
                base.add(Character.valueOf('^'));
                base.add(Character.valueOf('&'));
                base.add(Character.valueOf('('));
                base.add(Character.valueOf(')'));
                base.add(Character.valueOf('*'));
                base.add(Character.valueOf('+'));
            }
        }

        /// <summary>
        /// Draws a fixed number of characters from one pool; the pool and count are fixed when the
        /// template is created.
        /// </summary>
        public class Template : Object
        {
            [Modifiers(Modifiers.Private | Modifiers.Final)]
            [Signature("Ljava/util/List<Ljava/lang/Character;>;")]
            private List source;

            [Modifiers(Modifiers.Private | Modifiers.Final)]
            private int count;

            [Modifiers(Modifiers.Private | Modifiers.Final)]
            private Random random;

            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal PasswordBuilder outer;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [Signature("(Ljava/util/List<Ljava/lang/Character;>;I)V")]
            [LineNumberTable(new byte[] { 92, 15, 171, 103, 103 })]
            public Template(
                PasswordBuilder owner,
                List source,
                int count)
            {
                this.outer = owner;
                this.random = new java.security.SecureRandom();

                this.source = source;
                this.count = count;
            }

            /// <summary>
            /// Each of the count draws picks a uniform index into the pool, so picks are
            /// independent and repeats are allowed; digits(3) could give "505". A count of zero
            /// returns an empty list.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Signature("()Ljava/util/List<Ljava/lang/Character;>;")]
            [LineNumberTable(new byte[] { 98, 113, 107, 63, 9, 198 })]
            public virtual List take()
            {
                // The count is also the initial capacity, so a negative count throws here before
                // any draw.
                ArrayList arrayList = new ArrayList(this.count);
                for (int index = 0; index < this.count; ++index)
                    arrayList.add(this.source.get(this.random.nextInt(this.source.size())));
                return arrayList;
            }
        }
    }
}
