/*
 * Stand-in for the external sorter jar, which cannot be had here. It sorts the generated schemas
 * by their reference models with the same rules as the program's own sorter (src/KommDMSorter):
 * the top-level xs:complexType and xs:element blocks follow the order of the reference's names,
 * and the xs:element entries of each complexType that of the reference's same-named complexType.
 *
 *     java -jar kommdmsorter.jar -ref <dir> -src <dir> -out <dir>
 */
import java.io.IOException;
import java.nio.file.DirectoryStream;
import java.nio.file.Files;
import java.nio.file.Path;
import java.nio.file.Paths;
import java.util.ArrayList;
import java.util.HashMap;
import java.util.List;
import java.util.Map;
import java.util.Set;
import java.util.regex.Matcher;
import java.util.regex.Pattern;

public class KommDMSorter {
    private static final String USAGE = "Usage: kommdmsorter -ref <dir> -src <dir> -out <dir>";

    private static final Pattern XSD_FILE = Pattern.compile("^(.*)-\\d+\\.\\d+\\.xsd$");
    private static final Pattern COMPLEX_TYPE = Pattern.compile("^.*<xs:complexType.*name=\"(.*?)\".*>.*$");
    private static final Pattern COMPLEX_TYPE_END = Pattern.compile("^.*</xs:complexType>.*$");
    private static final Pattern ELEMENT_SINGLE_LINE = Pattern.compile("^.*<xs:element.*name=\"(.*?)\".*/>.*$");
    private static final Pattern ELEMENT = Pattern.compile("^.*<xs:element.*name=\"(.*?)\".*>.*$");
    private static final Pattern ELEMENT_END = Pattern.compile("^.*</xs:element>.*$");

    /** Raw lines: the prolog, the children in their order, then the epilog. */
    private static class Tag {
        final String name;
        final List<String> prolog = new ArrayList<>();
        List<Tag> children = new ArrayList<>();
        final List<String> epilog = new ArrayList<>();

        Tag(String name) {
            this.name = name;
        }

        /** Children that other lacks keep their order after the matched ones. */
        void sort(Tag other) {
            List<Tag> sorted = new ArrayList<>();
            for (Tag wanted : other.children) {
                for (Tag child : children) {
                    if (child.name.equals(wanted.name)) {
                        child.sort(wanted);
                        sorted.add(child);
                        children.remove(child);
                        break;
                    }
                }
            }
            sorted.addAll(children);
            children = sorted;
        }

        void print(List<String> out) {
            out.addAll(prolog);
            for (Tag child : children) {
                child.print(out);
            }
            out.addAll(epilog);
        }
    }

    private final List<String> lines;
    private int next;

    private KommDMSorter(Path file) throws IOException {
        lines = Files.readAllLines(file);
    }

    /** A self-closing element is one line, any other runs up to its first end tag. */
    private Tag element() {
        Matcher m = ELEMENT_SINGLE_LINE.matcher(lines.get(next));
        boolean singleLine = m.matches();
        if (!singleLine && !(m = ELEMENT.matcher(lines.get(next))).matches()) {
            return null;
        }
        Tag element = new Tag(m.group(1));
        do {
            element.prolog.add(lines.get(next++));
        } while (!singleLine && next < lines.size() && !ELEMENT_END.matcher(lines.get(next - 1)).matches());
        return element;
    }

    private Tag complexType() {
        Matcher m = COMPLEX_TYPE.matcher(lines.get(next));
        if (!m.matches()) {
            return null;
        }
        Tag type = new Tag(m.group(1));
        while (next < lines.size()) {
            Tag element = element();
            if (element != null) {
                type.children.add(element);
                continue;
            }
            String line = lines.get(next++);
            (type.children.isEmpty() ? type.prolog : type.epilog).add(line);
            if (COMPLEX_TYPE_END.matcher(line).matches()) {
                break;
            }
        }
        return type;
    }

    /** Lines before the first block are the prolog; all other lines outside blocks the epilog. */
    private Tag document() {
        Tag document = new Tag("");
        while (next < lines.size()) {
            Tag block = complexType();
            if (block == null) {
                block = element();
            }
            if (block != null) {
                document.children.add(block);
            } else {
                (document.children.isEmpty() ? document.prolog : document.epilog).add(lines.get(next++));
            }
        }
        return document;
    }

    private static Tag scan(Path file) throws IOException {
        return new KommDMSorter(file).document();
    }

    /** The reference has the same name part before "-major.minor.xsd"; more than one is an error. */
    private static Path lookupReference(Path refDir, String fileName) throws IOException {
        Matcher m = XSD_FILE.matcher(fileName);
        if (!m.matches()) {
            return null;
        }
        List<Path> found = new ArrayList<>();
        try (DirectoryStream<Path> files = Files.newDirectoryStream(refDir)) {
            for (Path file : files) {
                Matcher r = XSD_FILE.matcher(file.getFileName().toString());
                if (r.matches() && r.group(1).equals(m.group(1))) {
                    found.add(file);
                }
            }
        }
        if (found.size() > 1) {
            throw new IllegalStateException("More than one reference files found: " + m.group(1));
        }
        return found.isEmpty() ? null : found.get(0);
    }

    public static void main(String[] args) throws IOException {
        Map<String, String> options = new HashMap<>();
        for (int i = 0; i + 1 < args.length; i += 2) {
            // The program passes its home system's paths, which may hold backslashes.
            options.put(args[i], args[i + 1].replace('\\', '/'));
        }
        if (args.length != 6 || !options.keySet().equals(Set.of("-ref", "-src", "-out"))) {
            System.err.println(USAGE);
            System.exit(2);
        }
        Path refDir = Paths.get(options.get("-ref"));
        Path outDir = Paths.get(options.get("-out"));
        try (DirectoryStream<Path> sources = Files.newDirectoryStream(Paths.get(options.get("-src")), "*.xsd")) {
            for (Path source : sources) {
                Tag document = scan(source);
                Path reference = lookupReference(refDir, source.getFileName().toString());
                if (reference != null) {
                    document.sort(scan(reference));
                }
                List<String> out = new ArrayList<>();
                document.print(out);
                Files.write(outDir.resolve(source.getFileName()), out);
            }
        }
    }
}
